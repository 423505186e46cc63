/*
 * Rotates its object and zooms the main camera while the static spin and zoom flags are on; Beats
 * switches these flags on. Wobble acts only while spin is also on, and it steers spinIncrement
 * toward random targets. spinAngle is public so that other objects can cancel or match the
 * rotation.
 */
using System;
using UnityEngine;

public class Confusion : MonoBehaviour
{
	public static bool spin;
	public static bool wobble;
	public static bool zoom;
	public float spinIncrement = 1;
	[HideInInspector]
	public float spinAngle;
	private float zoomTimer;
	private float wobbleTimer;
	private float wobbleGoal;
	private bool wobbleSet;

	void Start ()
	{
		spinAngle = 0;
		zoomTimer = 0;
		wobbleTimer = 0;
		wobbleSet = false;
		wobbleGoal = -5;
	}

	void Update ()
	{
		if (spin)
		{
			if (wobble)
			{
				wobbleTimer += Time.deltaTime;
				// The wobble phase is taken from zoomTimer, so new targets appear each second only
				// while zoom runs. wobbleSet makes each target get picked once per phase.
				if (Mathf.Floor(zoomTimer) % 2 == 0)
				{
					if (wobbleSet)
					{
						wobbleGoal = UnityEngine.Random.Range(2.5f, 10);
						wobbleSet = false;
					}
				}
				else
				{
					if (!wobbleSet)
					{
						wobbleGoal = UnityEngine.Random.Range(-10, -2.5f);
						wobbleSet = true;
					}
				}
				spinIncrement = Mathf.Lerp(spinIncrement, wobbleGoal, Time.deltaTime);
			}
			// Wraps the angle back below 360; for example, 355 plus 10 gives 5.
			spinAngle = (spinAngle + spinIncrement > 360) ? spinAngle + spinIncrement - 360 : spinAngle + spinIncrement;
			gameObject.transform.localRotation = Quaternion.AngleAxis(spinAngle, Vector3.forward);
		}
		if (zoom)
		{
			zoomTimer += Time.deltaTime;
			// Camera size swings from 6.5 to 8.5 and back over two seconds.
			if (Mathf.Floor(zoomTimer) % 2 == 0)
			{
				Camera.main.GetComponent<Camera>().orthographicSize = 6.5f + 2 * (zoomTimer - Mathf.Floor(zoomTimer));
			}
			else
			{
				Camera.main.GetComponent<Camera>().orthographicSize = 8.5f - 2 * (zoomTimer - Mathf.Floor(zoomTimer));
			}
		}
	}
}
