// Stand-in for the Unity 4 player loop: Time, Screen, Input, Debug, Application and coroutines, and
// Host, the side the example and the tests drive (levels, one frame per call, touch and tilt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// At most one finger is down at a time here; Unity reports every touch.
		/// </summary>
		internal static Touch? touch;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch (int index) { return touch.Value; }
		public static Vector3 acceleration { get; set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static void LoadLevel (int index) { Host.pendingLevel = index; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static int? pendingLevel;

		public const float FrameTime = 1f / 60f;
		public static int frameCount { get; private set; }
		public static int level { get; private set; }

		// Every exception a script threw, one line each, as the log shows them
		public static readonly List<string> exceptions = new List<string> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float wait;
			public int frame;
		}

		public static void RegisterLevel (int index, Action build) { levels[index] = build; }

		// A new start of the program in this process: all but what was kept across level loads goes
		public static void NewWorld ()
		{
			Unload ();
			exceptions.Clear ();
			Resources.loaded.Clear ();
			Time.timeScale = 1f;
			Input.touch = null;
			Input.acceleration = Vector3.zero;
			pendingLevel = null;
		}

		public static void LoadLevel (int index)
		{
			Unload ();
			level = index;
			levels[index] ();
		}

		// Every object not kept across level loads goes at once
		static void Unload ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.kept && go.transform.parent == null)
					Destroy (go);
			Sweep ();
		}

		// The finger for the next frames: touching at a screen point in a phase, or lifted (null)
		public static void SetTouch (Vector2? position, TouchPhase phase)
		{
			Input.touch = position.HasValue ? new Touch { position = position.Value, phase = phase } : (Touch?)null;
		}

		// A message to every active object, as the engine sends OnApplicationPause
		public static void Broadcast (string methodName, object value)
		{
			foreach (GameObject go in objects.ToArray ())
				Send (go, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return objects.Find (go => go.name == name && go.activeInHierarchy);
		}

		public static List<GameObject> FindAll (string name)
		{
			return objects.FindAll (go => go.name == name);
		}

		// One frame of 1/60 s
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			// Real time moves on by 1/60 s a frame instead of being read from a clock.
			Time.realtimeSinceStartup += FrameTime;
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b && b.enabled && b.awoken)
							live.Add (b);
			foreach (MonoBehaviour b in live)
				if (!b.started && Running (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
			if (Time.timeScale > 0f) {
				// FixedUpdate runs once a frame with the frame's delta, not in Unity's fixed steps
				// of 0.02 s by default, which can run zero or several times a frame.
				foreach (MonoBehaviour b in live)
					if (b.started && Running (b))
						Call (b, "FixedUpdate", null);
				Physics.Step (Time.deltaTime);
			}
			foreach (MonoBehaviour b in live)
				if (b.started && Running (b))
					Call (b, "Update", null);
			foreach (Routine r in routines.ToArray ()) {
				if (r.frame == frameCount || !routines.Contains (r))
					continue;
				if (r.wait > 0f && (r.wait -= Time.deltaTime) > 1E-05f)
					continue;
				r.wait = 0f;
				Step (r);
			}
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						c.EngineTick (Time.deltaTime);
			Sweep ();
			if (pendingLevel.HasValue) {
				int next = pendingLevel.Value;
				pendingLevel = null;
				LoadLevel (next);
			}
		}

		static bool Running (Behaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Wake (Component c)
		{
			if (c is Behaviour b && !b.awoken) {
				b.awoken = true;
				Call (b, "Awake", null);
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "OnEnable", null);
			} else if (c is Behaviour on && on.enabled)
				Call (on, "OnEnable", null);
		}

		// The object has just become active in the hierarchy: wake it and its active children
		internal static void Enable (GameObject go)
		{
			List<GameObject> woken = new List<GameObject> ();
			Gather (go, woken);
			foreach (GameObject g in woken)
				foreach (Component c in g.components.ToArray ())
					if (g.activeInHierarchy)
						Wake (c);
		}

		// The object is going inactive: OnDisable, stopped coroutines and engine parts, for it and its active children
		internal static void Disable (GameObject go, bool wasActive)
		{
			if (!wasActive)
				return;
			List<GameObject> sleeping = new List<GameObject> ();
			Gather (go, sleeping);
			foreach (GameObject g in sleeping)
				foreach (Component c in g.components.ToArray ()) {
					if (c is Behaviour b && b.awoken && b.enabled)
						Call (b, "OnDisable", null);
					c.EngineDisable ();
					routines.RemoveAll (r => r.owner == c);
				}
		}

		static void Gather (GameObject go, List<GameObject> into)
		{
			if (!go.activeSelf)
				return;
			into.Add (go);
			foreach (Transform child in go.transform.children)
				Gather (child.gameObject, into);
		}

		internal static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null && !doomed.Contains (go))
				doomed.Add (go);
		}

		static void Sweep ()
		{
			foreach (GameObject go in doomed.ToArray ()) {
				Disable (go, go.activeInHierarchy);
				Remove (go);
				go.transform.parent = null;
			}
			doomed.Clear ();
		}

		static void Remove (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray ())
				Remove (child.gameObject);
			foreach (Component c in go.components)
				if (c is Behaviour b && b.awoken)
					Call (b, "OnDestroy", null);
			go.destroyed = true;
			objects.Remove (go);
		}

		internal static void Send (GameObject go, string methodName, object value)
		{
			if (!go.activeInHierarchy)
				return;
			// Disabled scripts get nothing here, though Unity delivers SendMessage and trigger
			// messages to disabled MonoBehaviours too.
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour b && b.enabled)
					Call (b, methodName, value);
		}

		// A script's message, by name, private ones too; what it throws is logged and the frame goes on
		internal static void Call (Behaviour b, string methodName, object value)
		{
			Type type = b.GetType ();
			if (!methods.TryGetValue ((type, methodName), out MethodInfo method))
				methods[(type, methodName)] = method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				// A message written as a coroutine, such as an IEnumerator Start, is invoked but
				// the enumerator it returns is dropped, so its body never runs; Unity would run it
				// as a coroutine.
				method.Invoke (b, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				LogException (e.InnerException, type.Name);
			}
		}

		static void LogException (Exception e, string script)
		{
			string line = e.GetType ().Name + ": " + e.Message + " (" + script + ")";
			exceptions.Add (line);
			Debug.Log (line);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, routine = routine, frame = frameCount };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			bool more;
			try {
				more = r.routine.MoveNext ();
			} catch (Exception e) {
				LogException (e, r.owner.GetType ().Name);
				more = false;
			}
			if (!more)
				routines.Remove (r);
			else if (r.routine.Current is WaitForSeconds w)
				r.wait = w.seconds;
		}
	}
}
