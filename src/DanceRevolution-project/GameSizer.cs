/*
 * Sizes the in-game UI to the screen, handles pause and resume, and runs the end sequence. Once
 * the clip has stopped after at least 120 seconds, it waits about three seconds, then grows a
 * cover box over the screen and shows the final score. Pausing sets the time scale to zero and
 * pauses the clip, so the beat timing, which reads clip time, also holds still.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameSizer : MonoBehaviour
{
	public RectTransform[] boxes;
	public GameObject pauseScreen;
	public GameObject endScreen;
	public Text endText;

	private Beats b;
	private float endTimer;

	void Start ()
	{
		Time.timeScale = 1;
		// Requires an object tagged Manager that carries Beats.
		b = GameObject.FindGameObjectWithTag("Manager").GetComponent<Beats>();

		boxes[0].sizeDelta = new Vector2(boxes[0].sizeDelta.x, Screen.height/12f);

		boxes[1].sizeDelta = new Vector2(Screen.width/8f, Screen.height / 16f);
		boxes[1].anchoredPosition = new Vector2(-Screen.width / 40f, (float) 1.5 * Screen.height / 144);

		boxes[2].sizeDelta = new Vector2(Screen.width / 8f, Screen.height / 16f);

		boxes[3].sizeDelta = new Vector2(Screen.width / 2f, Screen.height / 6f);
		boxes[3].anchoredPosition = new Vector2(0, (float) 1.5 * -Screen.height / 10);

		// This box starts at zero size; EndAnim grows it.
		boxes[4].sizeDelta = new Vector2(0, 0);

		boxes[5].sizeDelta = new Vector2(Screen.width / 4f, Screen.height / 8f);

		boxes[6].sizeDelta = new Vector2(Screen.width/8f, Screen.height / 16f);
		boxes[6].anchoredPosition = new Vector2(0, (float) -1.5 * Screen.height / 8);

		RectTransform trans = endText.gameObject.GetComponent<RectTransform>();
		trans.sizeDelta = new Vector2(trans.sizeDelta.x, Screen.height / 6f);
		trans.anchoredPosition = new Vector2(0, -Screen.height / 8f);

		pauseScreen.SetActive(false);
		endScreen.SetActive(false);
		endTimer = 0;
	}

	void Update ()
	{
		// The 120-second check stops a clip that has not yet played from counting as finished.
		// While the game is paused, deltaTime is zero, so the countdown cannot advance.
		if (!b.clip.isPlaying && b.clip.time >= 120)
		{
			if (endTimer >= 0 && endTimer <= 3)
			{
				endTimer += Time.deltaTime;
			}
			else if (endTimer > 3)
			{
				StartCoroutine(EndAnim());
				// A value of -1 fails both branches, so EndAnim starts only once.
				endTimer = -1;
			}
		}
	}

	public void pause()
	{
		Time.timeScale = 0;
		pauseScreen.SetActive(true);
		b.clip.Pause();
	}
	public void unPause()
	{
		Time.timeScale = 1;
		pauseScreen.SetActive(false);
		b.clip.UnPause();
	}
	public void backToMenu()
	{
		Application.LoadLevel("Menu");
	}
	private IEnumerator EndAnim()
	{
		float timer = 0;
		while (timer <= 1)
		{
			timer += Time.deltaTime;
			// Grows from zero to full screen over one second of game time.
			boxes[4].sizeDelta = new Vector2(Screen.width*timer, Screen.height*timer);
			yield return null;
		}
		endScreen.SetActive(true);
		endText.text = "<b>Final Score: </b>"+Scoring.score;
		yield return null;
	}
}
