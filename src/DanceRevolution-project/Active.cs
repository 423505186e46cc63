/*
 * Marks a goal as blue or orange through two flags that Goals sets and Symbol reads, and makes the
 * object throb in scale once the shared pulse flag is on.
 */
using UnityEngine;

public class Active : MonoBehaviour
{
	public bool activeB;
	public bool activeO;
	public static bool pulse;
	private float timer;

	void Start ()
	{
		timer = 0;
	}

	void Update ()
	{
		if (pulse)
		{
			timer += Time.deltaTime;
			// Even whole seconds shrink the scale from 5 toward 4, and odd seconds grow it back;
			// for example, timer 2.25 gives 4.75.
			if (Mathf.Floor(timer) % 2 == 0)
			{
				gameObject.transform.localScale = new Vector3(5 - (timer - Mathf.Floor(timer)), 5 - (timer - Mathf.Floor(timer)), 1);
			}
			else
			{
				gameObject.transform.localScale = new Vector3(4 + (timer - Mathf.Floor(timer)), 4 + (timer - Mathf.Floor(timer)), 1);
			}
		}
	}
}
