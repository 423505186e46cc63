/*
 * Removes its object once more than lifetime seconds, 5 by default, have passed.
 */
using UnityEngine;

public class FakeSymbol : MonoBehaviour
{
	public float lifetime = 5;
	private float timer;
	
	void Start ()
	{
		timer = 0;
	}

	void Update ()
	{
		timer += Time.deltaTime;
		
		if (timer > lifetime)
		{
			Destroy(gameObject);
		}
	}
}
