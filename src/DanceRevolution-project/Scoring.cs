/*
 * Holds the shared score, reset on Start, and shows it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoring : MonoBehaviour
{
	public static int score;
	public Text display;

	void Start ()
	{
		score = 0;
	}

	void Update ()
	{
		display.text = "Score: "+score; 
	}
}
