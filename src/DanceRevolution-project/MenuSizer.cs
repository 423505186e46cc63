/*
 * Lays out seven menu UI boxes as fractions of the screen size, and gives the menu buttons
 * handlers that start the game, open the credits or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSizer : MonoBehaviour
{
	public RectTransform[] boxes;

	void Start ()
	{
		Time.timeScale = 1;
		// On a 1920 by 1080 screen this gives a box of 480 by 168.75, placed 360 to the right and
		// 101.25 down.
		boxes[0].sizeDelta = new Vector2(Screen.width/4f, (float) 1.25 * Screen.height/8);
		boxes[0].anchoredPosition = new Vector2((float) 1.5 * Screen.width / 8, (float) -1.5 * Screen.height / 16);

		boxes[1].sizeDelta = new Vector2(Screen.width / 4f, (float) 1.25 * Screen.height / 8);
		boxes[1].anchoredPosition = new Vector2((float) -1.5 * Screen.width / 8, (float) -1.5 * Screen.height / 16);

		boxes[2].sizeDelta = new Vector2(Screen.width/4f, Screen.height / 4f);
		boxes[2].anchoredPosition = new Vector2(0, (float) -1.5 * Screen.height / 16);

		// Uses the same aspect and position as the first credits box, so it sits in the same place
		// on both screens.
		boxes[3].sizeDelta = new Vector2((float)4.3615384 * Screen.height / 4f, Screen.height / 4f);
		boxes[3].anchoredPosition = new Vector2(0, (float)-1.5 * Screen.height / 16);

		boxes[4].sizeDelta = new Vector2(Screen.width / 6f, Screen.height / 10f);
		boxes[4].anchoredPosition = new Vector2(-Screen.width / 32f, Screen.height / 20f);

		boxes[5].sizeDelta = new Vector2(Screen.width / 6f, Screen.height / 10f);
		boxes[5].anchoredPosition = new Vector2(Screen.width / 32f, Screen.height / 20f);

		boxes[6].sizeDelta = new Vector2(Screen.width / 6f, Screen.height / 10f);
		boxes[6].anchoredPosition = new Vector2(0, Screen.height / 20f);
	}

	public void play()
	{
		Application.LoadLevel("Test");
	}
	public void credits()
	{
		Application.LoadLevel("Credits");
	}
	public void exit()
	{
		Application.Quit();
	}
}
