// A plain stand-in for the Unity engine: only what src/, the example and the tests call. Engine.Run
// stands for the Unity player's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
#pragma warning disable 660, 661

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 operator / (Vector3 v, float d) => new Vector3 (v.x / d, v.y / d, v.z / d);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		// Read once; each change is written through to the file.
		static readonly Dictionary<string, int> prefs = File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) => prefs.TryGetValue (key, out int value) ? value : defaultValue;
		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll ()
		{
			prefs.Clear ();
			File.Delete (path);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static GameObject Instantiate (GameObject original) => original.Clone ();
		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) => Engine.doomed.Add ((GameObject)obj);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new () => (T)Attach (new T ());
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				behaviour.Call (methodName);
			}
		}

		Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				Engine.fresh.Add (behaviour);
			}
			return component;
		}

		internal GameObject Clone ()
		{
			var copy = new GameObject (name + "(Clone)") { activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			// Child objects are not copied here, unlike Unity's Instantiate, which copies the
			// whole hierarchy.
			foreach (var component in components.Skip (1)) {
				copy.Attach (component.Copy ());
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
	}

	public class Camera : Component { public float depth; }
	public class TextMesh : Component { public string text; }

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set in this stub, while Unity's turns false when the clip
		/// ends.
		/// </summary>
		public void Play () => isPlaying = true;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.timers.Add (new Engine.Timer { owner = this, due = Time.time + time, repeat = repeatRate, method = methodName });

		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);

		/// <summary>
		/// A missing method is skipped silently here, while Unity's SendMessage logs an error when
		/// no receiver is found.
		/// </summary>
		internal void Call (string methodName) => GetType ()
			.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	/// <summary>
	/// The frame loop standing for the Unity player, and a new scene with Clear.
	/// </summary>
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public float due, repeat;
			public string method;
			public IEnumerator routine;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> (), doomed = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour> ();
		internal static readonly List<Timer> timers = new List<Timer> ();

		/// <summary>
		/// Runs frames of 0.02 s for the given seconds; game time advances by 0.02 s times Time.timeScale a frame.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int frame = (int)Math.Round (seconds / 0.02f); frame > 0; frame--) {
				Time.deltaTime = 0.02f * Time.timeScale;
				Time.time += Time.deltaTime;
				var woken = fresh.ToList ();
				fresh.Clear ();
				// Awake and Start run at the start of the next Run frame, unlike Unity, where
				// AddComponent calls Awake at once.
				woken.ForEach (b => b.Call ("Awake"));
				woken.ForEach (b => b.Call ("Start"));
				// Update also runs on objects hidden with SetActive (false), unlike Unity, which
				// skips inactive objects.
				foreach (var b in objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().Except (fresh).ToList ()) {
					b.Call ("Update");
				}
				foreach (var timer in timers.Where (t => t.due <= Time.time + 0.001f).ToList ()) {
					timers.Remove (timer);
					if (timer.routine != null) {
						Resume (timer.owner, timer.routine);
					} else {
						if (timer.repeat > 0) {
							timer.due += timer.repeat;
							timers.Add (timer);
						}
						timer.owner.Call (timer.method);
					}
				}
				doomed.ToList ().ForEach (Remove);
				doomed.Clear ();
			}
		}

		/// <summary>
		/// A new scene: everything is destroyed and time starts again.
		/// </summary>
		public static void Clear ()
		{
			objects.ToList ().ForEach (Remove);
			doomed.Clear ();
			fresh.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		/// <summary>
		/// Sets a private [SerializeField] field by name, as a scene file does.
		/// </summary>
		public static void SetField (object target, string field, object value) =>
			target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				// A routine started from Awake, Start or Update that yields null resumes in this
				// same frame's timer pass, unlike Unity, which resumes it in the next frame.
				timers.Add (new Timer { owner = owner, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine = routine });
			}
		}

		static void Remove (GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			gameObject.components.ForEach (c => c.destroyed = true);
			timers.RemoveAll (t => t.owner.destroyed);
			gameObject.transform.children.ToList ().ForEach (child => Remove (child.gameObject));
			gameObject.transform.parent = null;
		}
	}
}
