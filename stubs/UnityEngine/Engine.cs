// Stand-in for the Unity engine: the frame loop that the host runs, and the engine's static services.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// The host's calls: one frame, and an empty scene.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int frameCount;

		internal class Routine
		{
			internal readonly MonoBehaviour owner;
			internal readonly string name;
			readonly IEnumerator body;
			internal bool done;
			int frame;
			float until;

			internal Routine (MonoBehaviour owner, string name, IEnumerator body)
			{
				this.owner = owner;
				this.name = name;
				this.body = body;
			}

			internal bool ready { get { return !done && owner.gameObject.live && frameCount >= frame && Time.time >= until; } }

			// Runs to the next yield: WaitForSeconds waits game time, anything else one frame.
			internal void Step ()
			{
				if (!body.MoveNext ()) {
					done = true;
					return;
				}
				WaitForSeconds wait = body.Current as WaitForSeconds;
				frame = frameCount + 1;
				until = wait == null ? 0 : Time.time + wait.seconds;
			}
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Input.NextFrame ();
			foreach (MonoBehaviour script in Scripts ())
				if (!script.started && script.gameObject.live) {
					script.started = true;
					script.Send ("Start");
				}
			foreach (GameObject o in objects) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				if (body != null && o.live)
					o.transform.position = o.transform.position + body.velocity * deltaTime;
			}
			Contacts ();
			foreach (MonoBehaviour script in Scripts ())
				if (script.started && script.gameObject.live)
					script.Send ("Update");
			foreach (Routine routine in routines.ToArray ())
				if (routine.ready)
					routine.Step ();
			routines.RemoveAll (r => r.done || r.owner.gameObject.destroyed);
			objects.RemoveAll (o => o.destroyed);
			Time.time += deltaTime;
			frameCount++;
		}

		// Empties the scene; the prefs stay.
		public static void Clear ()
		{
			objects.Clear ();
			routines.Clear ();
			touching.Clear ();
			Time.time = 0;
			Application.loadedLevelName = "";
		}

		static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						scripts.Add ((MonoBehaviour)c);
			return scripts;
		}

		internal static List<Collider> Colliders ()
		{
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is Collider && o.live)
						colliders.Add ((Collider)c);
			return colliders;
		}

		// Enter messages for pairs that began to overlap, trigger exits for pairs that stopped.
		static void Contacts ()
		{
			List<Collider> colliders = Colliders ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders [i].gameObject != colliders [j].gameObject && Overlap (colliders [i], colliders [j]))
						now.Add ((colliders [i], colliders [j]));
			// Unlike Unity, which sends these messages only when one of the pair has a Rigidbody,
			// this stub sends them for any two overlapping colliders.
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains ((a, b))) {
					if (a.isTrigger || b.isTrigger) {
						Send (a, "OnTriggerEnter", b);
						Send (b, "OnTriggerEnter", a);
					} else {
						Send (a, "OnCollisionEnter", new Collision (b));
						Send (b, "OnCollisionEnter", new Collision (a));
					}
				}
			// Pairs that touched without a trigger get no OnCollisionExit here, unlike Unity,
			// which sends one when they part.
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains ((a, b)) && (a.isTrigger || b.isTrigger)) {
					Send (a, "OnTriggerExit", b);
					Send (b, "OnTriggerExit", a);
				}
			touching = now;
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			for (int k = 0; k < 3; k++)
				if (amin [k] >= bmax [k] || bmin [k] >= amax [k])
					return false;
			return true;
		}

		static void Send (Collider to, string message, object argument)
		{
			foreach (Component c in to.gameObject.components.ToArray ())
				if (c is MonoBehaviour && to.gameObject.live)
					((MonoBehaviour)c).Send (message, argument);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		// The frame's length, and the game time before this frame.
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public static class Input
	{
		static bool released, up;

		public static Vector3 mousePosition { get; private set; }

		// The host's call: the left button is released at a screen point; the next frame sees it.
		public static void ReleaseMouse (Vector3 screenPoint)
		{
			mousePosition = screenPoint;
			released = true;
		}

		/// <summary>
		/// Only button 0 is tracked, whereas Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		internal static void NextFrame ()
		{
			up = released;
			released = false;
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs last only as long as the process, unlike Unity, which saves them between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static string GetString (string key)
		{
			string value;
			return strings.TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			strings [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
			strings.Clear ();
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int seed {
			set { generator = new System.Random (value); }
		}

		// max is excluded.
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Application
	{
		// There are no scene files: loading a level records its name.
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Unity would also destroy the current scene's objects, but here they all stay and keep
		/// running.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}

		// There is no renderer: it draws nothing.
		public static void DrawLine (Vector3 start, Vector3 end)
		{
		}
	}
}
