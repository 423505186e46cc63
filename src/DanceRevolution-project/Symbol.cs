/*
 * A launched note that scores a key press made while it overlaps an active goal. Entering a blue
 * or orange goal on layer 9 marks the note valid and turns it green. The first key pressed after
 * that locks the result and turns the note red. Points are added only if the matching key was just
 * pressed and the other key is not held. Leaving the goal clears this state so another goal can be
 * tried, and the note removes itself after lifetime seconds.
 */
using UnityEngine;

public class Symbol : MonoBehaviour
{
	public float lifetime = 5;
	public KeyCode blueButton;
	public KeyCode orangeButton;

	private FancyAnimation animator;
	private float timer;
	private bool validB;
	private bool validO;
	private bool invalidate;
	private GameObject goal;
	private float maxDist;
	private Beats b;

	void Start ()
	{
		// Without an object tagged Manager, animator and b are left unset.
		if (GameObject.FindGameObjectWithTag("Manager"))
		{
			animator = GameObject.FindGameObjectWithTag("Manager").GetComponent<FancyAnimation>();
			b = GameObject.FindGameObjectWithTag("Manager").GetComponent<Beats>();
		}
		timer = 0;
		invalidate = false;
		maxDist = float.MaxValue;
	}

	void Update ()
	{
		timer += Time.deltaTime;
		
		if (timer > lifetime)
		{
			Destroy(gameObject);
		}

		// Throbs between 2.5 and 3 every half second; for example, timer 0.1 gives phase 0.4 and
		// scale 2.7.
		if (Mathf.Floor(timer * 4) % 2 == 0)
		{
			gameObject.transform.localScale = new Vector3((float)2.5 + (float)0.5 * (timer * 4 - Mathf.Floor(timer * 4)), (float)2.5 + (float)0.5 * (timer * 4 - Mathf.Floor(timer * 4)), 1);
		}
		else
		{
			gameObject.transform.localScale = new Vector3(3 - (float)0.5 * (timer * 4 - Mathf.Floor(timer * 4)), 3 - (float)0.5 * (timer * 4 - Mathf.Floor(timer * 4)), 1);
		}
		
		if (!invalidate)
		{
			// Any key counts here, so a wrong key still uses up the chance on this goal.
			if (validO && Input.anyKeyDown)
			{
				invalidate = true;
				gameObject.GetComponent<SpriteRenderer>().color = Color.red;
				if (Input.GetKeyDown(orangeButton) && !Input.GetKey(blueButton))
				{
					// Score falls across each half second of clip time, from 100 at its start
					// toward 0 at its end; for example, time 10.25 gives 20.5, fraction 0.5, and
					// 50 points.
					int finScore = (int)(100 * (1 - ((2*b.clip.time) - Mathf.Floor(2*b.clip.time))));
					Scoring.score += finScore;
					animator.text(goal, Color.green, "+"+finScore);
				}
				else
				{
					animator.text(goal, Color.red, "X");
				}
			}
			if (validB && Input.anyKeyDown)
			{
				invalidate = true;
				gameObject.GetComponent<SpriteRenderer>().color = Color.red;
				if (Input.GetKeyDown(blueButton) && !Input.GetKey(orangeButton))
				{
					int finScore = (int)(100 * (1 - ((2 * b.clip.time) - Mathf.Floor(2 * b.clip.time))));
					Scoring.score += finScore;
					animator.text(goal, Color.green, "+" + finScore);

				}
				else
				{
					animator.text(goal, Color.red, "X");
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Only goals on layer 9 that are currently blue or orange make the note valid; an inactive
		// goal leaves it unchanged.
		if (col.gameObject.layer == 9 && col.gameObject.GetComponent<Active>().activeB)
		{
			gameObject.GetComponent<SpriteRenderer>().color = Color.green;
			validB = true;
			goal = col.gameObject;
			maxDist = Vector2.Distance(gameObject.transform.position, col.gameObject.transform.position);
		}
		if (col.gameObject.layer == 9 && col.gameObject.GetComponent<Active>().activeO)
		{
			gameObject.GetComponent<SpriteRenderer>().color = Color.green;
			validO = true;
			goal = col.gameObject;
			maxDist = Vector2.Distance(gameObject.transform.position, col.gameObject.transform.position);
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		// Clears validity and invalidate, so a note that leaves one goal can be scored again on
		// another.
		if (col.gameObject.layer == 9)
		{
			gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			validB = false;
			validO = false;
			invalidate = false;
			goal = null;
			maxDist = float.MaxValue;
		}
	}
}
