// A stand-in for the Unity engine's components (UnityEngine, UnityEngine.UI), with only the members
// that the DanceRevolution scripts call. Sprites, text, particles and the song are not rendered or
// heard: they are placeholders that keep their values (a colour, a text, a count, a length).
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public int particleCount;

		/// <summary>
		/// The count only grows here. In Unity particles die after their lifetime and the count
		/// falls.
		/// </summary>
		public void Emit(int count) => particleCount += count;
	}

	// Plays from the level's start in unscaled frame time, and stops at its length.
	public class AudioSource : Component
	{
		public float length;
		public float time;
		private bool stopped;
		private bool paused;

		public bool isPlaying => !stopped && !paused;

		public void Pause() => paused = true;

		public void UnPause() => paused = false;

		internal void Play(float seconds)
		{
			if (isPlaying)
			{
				time = Math.Min(time + seconds, length);
				stopped = time == length;
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	// A circle of radius world units.
	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class HideInInspector : Attribute
	{
	}

	public enum KeyCode
	{
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
