// A plain stand-in for the Unity engine: only the members Boat Run's scripts call,
// and the engine's own part that the example needs (adding components, a frame loop, delivering messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object { public string name; }

	public class GameObject : Object
	{
		public bool active = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
		public GameObject gameObject => this;
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName, object value)
		{
			// A message no behaviour takes is dropped silently here; Unity by default reports an
			// error when no receiver exists.
			foreach (var behaviour in components.OfType<MonoBehaviour>()) behaviour.Send(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
		internal void Send(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, args.Select(a => a.GetType()).ToArray())?.Invoke(this, args);
	}

	// Unity's player loop: Main and Start before a behaviour's first Update, then Update, coroutines and animations.
	public static class Engine
	{
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

		public static void Reset()
		{
			components.Clear();
			routines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var due = routines.Where(entry => Time.time >= entry.until).ToList();
			var behaviours = components.OfType<MonoBehaviour>().ToList();
			// Behaviours on inactive objects still get Main, Start and Update here, unlike Unity,
			// which skips inactive objects.
			foreach (var behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Main");
				behaviour.Send("Start");
			}
			foreach (var behaviour in behaviours) behaviour.Send("Update");
			foreach (var entry in due)
			{
				routines.Remove(entry);
				StartCoroutine(entry.routine);
			}
			foreach (var animation in components.OfType<Animation>()) animation.Advance(Time.deltaTime);
		}

		internal static void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0));
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localPosition, localScale;
		public Quaternion localRotation;
		/// <summary>
		/// Adds to the world position and ignores rotation and localPosition, unlike Unity, whose
		/// Translate moves in the object's own space by default and keeps position and
		/// localPosition linked.
		/// </summary>
		public void Translate(Vector3 translation) => position = position + translation;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}

	public class AnimationState { public float speed = 1; }

	// A clip plays for one second (the art is missing) at its state's speed, then the queued clip plays.
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing, queued;
		float left;
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
		public bool IsPlaying(string name) => playing == name;
		/// <summary>
		/// Switches clips at once, unlike Unity, which blends over a fade time.
		/// </summary>
		public void CrossFade(string name) { playing = name; queued = null; left = 1; }
		public void CrossFadeQueued(string name) => queued = name;
		internal void Advance(float deltaTime)
		{
			if (playing == null) return;
			left -= deltaTime * this[playing].speed;
			if (left <= 0 && queued != null) CrossFade(queued);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
	}

	public class Rigidbody : Component { public bool isKinematic; }

	public class Collision { }

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which stores them on disk.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
