/*
 * Turns a child against its parent's spinAngle so that it keeps its on-screen orientation while
 * spin is on.
 */
using UnityEngine;

public class CounterConfuse : MonoBehaviour
{
	private Confusion c;

	void Start ()
	{
		c = gameObject.transform.parent.gameObject.GetComponent<Confusion>();
	}
	void Update ()
	{
		if (Confusion.spin)
		{
			gameObject.transform.localRotation = Quaternion.AngleAxis(-c.spinAngle, Vector3.forward);
		}
	}
}
