/*
 * While the shared spawn flag is on, launches a symbol at speed 5 toward a random target. Each
 * launch waits delay seconds, shifted by a random offset of up to maxOffset in either direction.
 */
using System;
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public static bool spawn;
	public GameObject symbol;
	public GameObject[] targets;
	public float maxOffset = 1.5f;
	public float delay;
	private float timer;
	private float offset;

	void Start ()
	{
		timer = 0;
		offset = UnityEngine.Random.value * maxOffset;
		// A random sign flip makes the wait range from delay minus maxOffset to delay plus
		// maxOffset; for example, delay 2 with offset -1.5 gives 0.5 seconds.
		offset = (UnityEngine.Random.value >= 0.5) ? offset : -offset;
	}

	void Update ()
	{
		if (spawn)
		{
			timer += Time.deltaTime;

			if (timer > delay + offset)
			{
				GameObject go = (GameObject) Instantiate(symbol, transform.position, Quaternion.identity);
				Vector2 dir = targets[UnityEngine.Random.Range(0, targets.Length)].gameObject.transform.position - gameObject.transform.position;
				go.GetComponent<Rigidbody2D>().velocity = dir.normalized * 5;
				// A new random offset is drawn after each launch, so the gaps between launches
				// vary.
				offset = UnityEngine.Random.value * maxOffset;
				offset = (UnityEngine.Random.value >= 0.5) ? offset : -offset;
				timer = 0;
			}
		}
	}
}
