/*
 * Turns on the shared spawn flag so that side spawners run on the menu.
 */
using UnityEngine;

public class MenuSpawners : MonoBehaviour
{
	void Start ()
	{
		Spawner.spawn = true;
	}

	void Update ()
	{
	
	}
}
