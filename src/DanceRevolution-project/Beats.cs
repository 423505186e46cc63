/*
 * Drives the game from the music's playback time. On each beat it bursts randomly colored
 * particles, raises the beat count in measures, and schedules a symbol launched toward a random
 * goal. Fixed counts in measures switch on the shared flags for side spawners, spin, pulse, zoom
 * and wobble, and Start clears those flags so that a reloaded scene begins calm. Other scripts
 * read clip, measures and secondsBetweenBeats from this component.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Beats : MonoBehaviour
{
	public GameObject symbol;
	public int bpm = 120;
	public float leeway = 0.2f;
	public float offset = 0.2f;
	public Active[] goals;

	[HideInInspector]
	public float secondsBetweenBeats;
	[HideInInspector]
	public float prevTime;
	private ParticleSystem ps;
	[HideInInspector]
	public AudioSource clip;
	[HideInInspector]
	public int measures;

	void Start ()
	{
		ps = GetComponentInChildren<ParticleSystem>();
		clip = GetComponentInChildren<AudioSource>();
		// At the default 120 bpm this gives 0.5 seconds per beat.
		secondsBetweenBeats = (float)60/bpm;
		measures = 1;
		prevTime = offset;
		Spawner.spawn = false;
		Confusion.spin = Confusion.zoom = Confusion.wobble = Active.pulse = false;
	}

	void Update ()
	{
		// Fires once the clip passes the scheduled time stored in prevTime. Only one beat is
		// handled per frame, so after a long frame the remaining beats are caught on the frames
		// that follow.
		if (clip.time > prevTime + secondsBetweenBeats - offset && measures >= 0)
		{
			ps.startColor = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
			ps.Emit(UnityEngine.Random.Range(25, 150));
			measures++;
			// The schedule comes from the count rather than from clip time, so errors do not build
			// up. For example, measures 3 with 0.5 s spacing and offset 0.2 gives 1.7, so the next
			// beat fires when the clip passes 2.0.
			prevTime = measures * secondsBetweenBeats + offset;
			// Beats 15 to 215 launch one symbol; from beat 216 on, one or two symbols launch.
			if (measures > 14)
			{
				if (measures < 216)
				{
					StartCoroutine(spawnButton(measures));
				}
				else
				{
					StartCoroutine(spawnDouble(measures));
				}
			}
			if (measures == 64)
			{
				Spawner.spawn = true;
			}
			if (measures == 120)
			{
				Confusion.spin = true;
			}
			if (measures == 152)
			{
				Active.pulse = true;
			}
			if (measures == 184)
			{
				Confusion.zoom = true;
			}
			if (measures == 249)
			{
				Confusion.wobble = true;
			}
		}
	}

	private IEnumerator spawnButton(int measure)
	{
		// Waits until the next beat's time so that the launch lines up with the music.
		while (clip.time < (measure + 1) * secondsBetweenBeats + offset)
		{
			yield return null;
		}
		GameObject go = (GameObject)Instantiate(symbol, transform.position, Quaternion.identity);
		Vector2 dir = goals[UnityEngine.Random.Range(0, goals.Length)].gameObject.transform.position - gameObject.transform.position;
		go.GetComponent<Rigidbody2D>().velocity = dir.normalized * 5;
		yield return null;
	}

	private IEnumerator spawnDouble(int measure)
	{
		while (clip.time < (measure + 1) * secondsBetweenBeats + offset)
		{
			yield return null;
		}
		GameObject go = (GameObject)Instantiate(symbol, transform.position, Quaternion.identity);
		int r1 = UnityEngine.Random.Range(0, goals.Length);
		Vector2 dir = goals[r1].gameObject.transform.position - gameObject.transform.position;
		go.GetComponent<Rigidbody2D>().velocity = dir.normalized * 5;
		// About 70 percent of the time, a second symbol goes to a different goal.
		if (UnityEngine.Random.value >= 0.3)
		{
			GameObject go2 = (GameObject)Instantiate(symbol, transform.position, Quaternion.identity);
			int r2 = UnityEngine.Random.Range(0, goals.Length);
			// Rerolls until the second goal differs from the first, so this needs at least two
			// goals to finish.
			while (r1 == r2)
			{
				r2 = UnityEngine.Random.Range(0, goals.Length);
			}
			dir = goals[r2].gameObject.transform.position - gameObject.transform.position;
			go2.GetComponent<Rigidbody2D>().velocity = dir.normalized * 5;
		}
		yield return null;
	}
}
