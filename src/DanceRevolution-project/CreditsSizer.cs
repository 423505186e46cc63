/*
 * Lays out six credits UI boxes as fractions of the screen size, and gives the buttons handlers
 * that load the menu or game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsSizer : MonoBehaviour
{
	public RectTransform[] boxes;

	void Start ()
	{
		// Sets the time scale back to 1, because GameSizer.pause sets it to 0 and it may still be
		// 0 here.
		Time.timeScale = 1;
		// Width is fixed at 4.3615384 times the height; for example, a screen 800 px tall gives a
		// box of about 872 by 200.
		boxes[0].sizeDelta = new Vector2((float)4.3615384 * Screen.height / 4f, Screen.height / 4f);
		boxes[0].anchoredPosition = new Vector2(0, (float)-1.5 * Screen.height / 16);

		boxes[1].sizeDelta = new Vector2(Screen.width / 6f, Screen.height / 10f);
		boxes[1].anchoredPosition = new Vector2(-Screen.width / 32f, Screen.height / 20f);

		boxes[2].sizeDelta = new Vector2(Screen.width / 6f, Screen.height / 10f);
		boxes[2].anchoredPosition = new Vector2(Screen.width / 32f, Screen.height / 20f);

		boxes[3].sizeDelta = new Vector2(Screen.width * (float)0.1, Screen.width * (float)0.1);
		boxes[3].anchoredPosition = new Vector2(Screen.width * (float)0.375, 0);

		boxes[4].sizeDelta = new Vector2(Screen.width * (float)0.7, Screen.height / 8f);
		boxes[4].anchoredPosition = new Vector2(-Screen.width * (float)0.075, (float)-0.5 * Screen.height / 8);

		boxes[5].sizeDelta = new Vector2(Screen.width * (float)0.9, Screen.height / 12f);
		boxes[5].anchoredPosition = new Vector2(0, -2f * Screen.height / 8f);
	}

	public void backToMenu()
	{
		Application.LoadLevel("Menu");
	}

	public void play()
	{
		Application.LoadLevel("Test");
	}
}
