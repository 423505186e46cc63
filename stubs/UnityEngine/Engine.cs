// A stand-in for the Unity engine, which can't be had here: the objects, components and frame loop
// that the DanceRevolution scripts use, with only the members they call, and the few calls that the
// host needs to drive it (Application.levels, objects, RunFrame, hasQuit; Input.Press; Screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag, layer = prefab.layer };
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			copy.transform.localScale = prefab.transform.localScale;
			// Copies only this object's components, not its children, unlike Unity's Instantiate,
			// which copies the whole hierarchy.
			foreach (Component component in prefab.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		// Gone at the end of the frame.
		public static void Destroy(Object obj) => obj.destroyed = true;

		public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		// A new object is part of the running level; the host takes a prefab out of Application.objects.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject FindGameObjectWithTag(string tag) => Application.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>()
		{
			IEnumerable<T> inChildren = Application.objects.Where(o => o.transform.parent == transform).Select(o => o.transform.GetComponentInChildren<T>());
			return gameObject.components.OfType<T>().Concat(inChildren.OfType<T>()).FirstOrDefault();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs to its first yield now, then one step a frame after the Updates.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Application.coroutines.Add((this, routine));
			}
		}
	}

	// Positions are the world's; rotations are kept local, as only the root camera's `up` is read.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent;

		public Vector3 up => localRotation * Vector3.up;
	}

	public static class Application
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string loadedLevelName;
		public static bool hasQuit;
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		private static readonly HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();

		public static void LoadLevel(string name)
		{
			objects.Clear();
			coroutines.Clear();
			overlapping.Clear();
			loadedLevelName = name;
			levels[name]();
		}

		public static void Quit() => hasQuit = true;

		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<GameObject> live = objects.Where(o => o.activeInHierarchy).ToList();
			foreach (AudioSource song in live.SelectMany(o => o.components.OfType<AudioSource>()))
			{
				song.Play(seconds);
			}
			List<MonoBehaviour> behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList())
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			Physics(live);
			var running = coroutines.ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
			{
				Send(behaviour, "Update");
			}
			foreach (var coroutine in running.Where(c => c.owner.gameObject.destroyed || !c.routine.MoveNext()))
			{
				coroutines.Remove(coroutine);
			}
			objects.RemoveAll(o => o.destroyed);
			Input.keys.Clear();
		}

		// Bodies move by their velocity; circle colliders (one at least with a body) send the trigger messages.
		private static void Physics(List<GameObject> live)
		{
			foreach (Rigidbody2D body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				Vector2 step = body.velocity * Time.deltaTime;
				body.transform.position += new Vector3(step.x, step.y, 0);
			}
			List<Collider2D> colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					bool overlaps = Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
					if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || overlaps == overlapping.Contains((a, b)))
					{
						continue;
					}
					string message = overlaps ? "OnTriggerEnter2D" : "OnTriggerExit2D";
					if (overlaps)
					{
						overlapping.Add((a, b));
					}
					else
					{
						overlapping.Remove((a, b));
					}
					foreach (var (self, other) in new[] { (a, b), (b, a) })
					{
						foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>())
						{
							Send(behaviour, message, other);
						}
					}
				}
			}
		}

		// A message to a script's method of that name, private ones included, as the engine sends it.
		private static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		// The host presses a key: it is down in the next frame.
		public static void Press(KeyCode key) => keys.Add(key);

		public static bool anyKeyDown => keys.Count > 0;

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		/// <summary>
		/// The same as GetKeyDown here: a key is down for one frame. Unity's GetKey stays true as
		/// long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	// The host's window, in pixels.
	public static class Screen
	{
		public static int width;
		public static int height;
	}
}
