/*
 * Keeps one blue and one orange goal among the goals, marked by color and by the Active flags that
 * Symbol checks on contact. From beat 48 on, every eighth value of measures picks two distinct
 * random goals and draws trails from the old ones to the new ones.
 */
using System;
using UnityEngine;

public class Goals : MonoBehaviour
{
	public Color blue;
	public Color orange;
	public GameObject[] goals;

	[HideInInspector]
	public Beats b;
	private FancyAnimation animator;
	private SpriteRenderer[] sr;
	private Active[] a;
	private bool changedColor;

	void Start ()
	{
		animator = GetComponent<FancyAnimation>();
		b = gameObject.GetComponent<Beats>();
		sr = new SpriteRenderer[goals.Length];
		a = new Active[goals.Length];
		for (int i = 0; i < goals.Length; i++)
		{
			sr[i] = goals[i].GetComponent<SpriteRenderer>();
			a[i] = goals[i].GetComponent<Active>();
		}
		// Blue starts on the first goal and orange on the middle one; for example, index 3 of six
		// goals.
		sr[0].color = blue;
		a[0].activeB = true;
		sr[goals.Length/2].color = orange;
		a[goals.Length/2].activeO = true;
	}

	void Update ()
	{
		if (b.measures >= 48)
		{
			if (b.measures % 8 == 0)
			{
				// Update runs many frames within one beat, so changedColor limits the switch to
				// once per beat.
				if (!changedColor)
				{
					newMains();
					changedColor = true;
				}
			}
			else
			{
				changedColor = false;
			}
		}
	}

	private void newMains()
	{
		int oldB = 0;
		int oldO = 0;
		for (int i = 0; i < goals.Length; i++)
		{
			sr[i].color = Color.white;
			if (a[i].activeB)
			{
				oldB = i;
			}
			if (a[i].activeO)
			{
				oldO = i;
			}
			a[i].activeB = false;
			a[i].activeO = false;
		}
		
		int i1 = UnityEngine.Random.Range(0, goals.Length);
		int i2 = UnityEngine.Random.Range(0, goals.Length);
		// Needs at least two goals for this loop to end.
		while (i2 == i1)
		{
			i2 = UnityEngine.Random.Range(0, goals.Length);
		}
		sr[i1].color = blue;
		a[i1].activeB = true;
		sr[i2].color = orange;
		a[i2].activeO = true;
		animator.trail(goals[oldB], goals[i1], blue, 0.2f);
		animator.trail(goals[oldO], goals[i2], orange, 0.2f);
	}
}
