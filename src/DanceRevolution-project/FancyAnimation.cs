/*
 * Spawns short-lived effects for other scripts: floating text at a goal and a colored particle
 * trail between two objects. Each public method instantiates a prefab and hands it to a coroutine
 * that moves it frame by frame. floatUp reads Confusion from the main camera, so the camera must
 * carry that component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FancyAnimation : MonoBehaviour
{
	public GameObject flavorText;
	public GameObject particleTrail;

	public void text(GameObject pos, Color color, string text)
	{
		GameObject f = (GameObject) Instantiate(flavorText, pos.transform.position, Quaternion.identity);
		f.GetComponent<TextMesh>().text = text;
		f.GetComponent<TextMesh>().color = color;
		StartCoroutine(floatUp(pos.transform.position, f));
	}
	public void trail(GameObject from, GameObject to, Color color, float time)
	{
		GameObject p = (GameObject) Instantiate(particleTrail, from.transform.position, Quaternion.identity);
		p.GetComponent<ParticleSystem>().startColor = color;
		StartCoroutine(path(from.transform.position, to.transform.position, p, time));
	}

	private IEnumerator floatUp(Vector3 pos, GameObject thing)
	{
		float timer = 0;
		while (timer <= 0.5)
		{
			timer += Time.deltaTime;
			// Rises one unit along the camera's up direction, so the text climbs on screen even
			// while the camera spins. Its rotation matches the spin angle.
			thing.transform.position = pos + Vector3.Lerp(Vector3.zero, Camera.main.gameObject.transform.up, timer/0.5f);
			thing.transform.localRotation = Quaternion.AngleAxis(Camera.main.GetComponent<Confusion>().spinAngle, Vector3.forward);
			yield return null;
		}
		// Holds the text still for another quarter second before it is destroyed.
		while (timer <= 0.75f)
		{
			timer += Time.deltaTime;
			yield return null;
		}
		Destroy(thing);
		yield return null;
	}
	private IEnumerator path(Vector3 from, Vector3 to, GameObject thing, float time)
	{
		float timer = 0;
		while (timer <= time)
		{
			timer += Time.deltaTime;
			// On the last frame timer/time can go past 1; Lerp clamps it, so the trail ends
			// exactly on the target.
			thing.transform.position = Vector3.Lerp(from, to, timer/time);
			yield return null;
		}
		yield return null;
	}
}
