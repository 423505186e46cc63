/*
 * Destroys its object after lifetime seconds of scaled game time.
 */
using UnityEngine;

public class Deleter : MonoBehaviour
{
	public float lifetime;
	private float timer;

	void Start ()
	{
		timer = 0;
	}

	void Update ()
	{
		timer += Time.deltaTime;
		if (timer >= lifetime)
		{
			Destroy(gameObject);
		}
	}
}
