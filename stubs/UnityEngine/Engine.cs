// Stand-in for the Unity engine's player loop and scene loading: frames of 0.02 s of game time that
// send the scripts' messages by name, coroutines and repeated calls, scenes built by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float repeat;
			public double due;
			public bool stopped;
		}

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<Routine> routines = new List<Routine> ();
		static long frames;
		internal static string pending;
		internal static AsyncOperation loading;

		internal static double now
		{
			get { return frames * (double) Time.deltaTime; }
		}

		// Destroys every object, kept ones too, and forgets time, routines and input: a fresh start.
		public static void Reset ()
		{
			GameObject.all.ToList ().ForEach (Object.Destroy);
			routines.Clear ();
			frames = 0;
			pending = null;
			loading = null;
			Input.held.Clear ();
			Input.acceleration = Vector3.zero;
		}

		// Destroys what DontDestroyOnLoad did not keep, builds the scene and wakes its behaviours.
		public static void Load (string scene)
		{
			GameObject.all.Where (g => !g.Kept).ToList ().ForEach (Object.Destroy);
			pending = null;
			loading = null;
			Console.WriteLine ("scene " + scene);
			if (scenes.TryGetValue (scene, out Action build))
			{
				build ();
			}
			Wake (false);
		}

		public static void Frame ()
		{
			frames++;
			Wake (true);
			foreach (string message in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				{
					if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
					{
						Send (b, message);
					}
				}
			}
			foreach (Routine r in routines.ToArray ())
			{
				if (r.stopped || r.owner.destroyed)
				{
					routines.Remove (r);
				}
				else if (r.due <= now + 1e-4 && r.body != null)
				{
					Step (r);
				}
				else if (r.due <= now + 1e-4)
				{
					r.due += r.repeat;
					Send (r.owner, r.name);
				}
			}
			if (pending == null && loading != null && loading.allowSceneActivation)
			{
				pending = loading.scene;
			}
			if (pending != null)
			{
				Load (pending);
			}
		}

		static void Wake (bool start)
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
			{
				if (!b.awoken && !b.destroyed)
				{
					b.awoken = true;
					Send (b, "Awake");
				}
				if (start && !b.started && !b.destroyed && b.enabled)
				{
					b.started = true;
					Send (b, "Start");
				}
			}
		}

		// Calls a method by name, public or not, as the engine sends a message; its one argument, if
		// any, is a number or the object of that name (or its collider). False when there is no such
		// method. What the script throws is printed, as the engine logs it.
		public static bool Send (MonoBehaviour target, string method, string arg = null)
		{
			MethodInfo m = target.GetType ().GetMethod (method, Members);
			if (m == null)
			{
				return false;
			}
			try
			{
				m.Invoke (target, m.GetParameters ().Select (p => p.ParameterType == typeof (GameObject) ? GameObject.Find (arg)
					: p.ParameterType == typeof (Collider) ? (object) GameObject.Find (arg).GetComponent<Collider> ()
					: Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			}
			catch (Exception e)
			{
				Console.WriteLine ((e as TargetInvocationException)?.InnerException ?? e);
			}
			return true;
		}

		internal static void StartCoroutine (MonoBehaviour owner, string name)
		{
			Routine r = new Routine { owner = owner, name = name, body = (IEnumerator) owner.GetType ().GetMethod (name, Members).Invoke (owner, null) };
			routines.Add (r);
			Step (r);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds resumes it after that much game time,
		// anything else next frame.
		static void Step (Routine r)
		{
			bool more = false;
			try
			{
				more = r.body.MoveNext ();
			}
			catch (Exception e)
			{
				Console.WriteLine (e);
			}
			if (more && !r.stopped)
			{
				r.due = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0.001);
			}
			else
			{
				routines.Remove (r);
			}
		}

		internal static void StopCoroutine (MonoBehaviour owner, string name)
		{
			routines.Where (r => r.owner == owner && r.name == name).ToList ().ForEach (r => r.stopped = true);
		}

		internal static void InvokeRepeating (MonoBehaviour owner, string name, float time, float repeatRate)
		{
			routines.Add (new Routine { owner = owner, name = name, repeat = repeatRate, due = now + time });
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			Engine.pending = name;
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Engine.loading = new AsyncOperation { scene = name };
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime
		{
			get { return 0.02f; }
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1920; }
		}

		public static int height
		{
			get { return 1080; }
		}
	}

	// Keys and the tilt are what the host holds.
	public static class Input
	{
		public static HashSet<string> held = new HashSet<string> ();
		public static Vector3 acceleration;

		public static bool GetKey (string name)
		{
			return held.Contains (name);
		}
	}

	// Kept in memory; Save writes PlayerPrefs.txt in the working folder, read back at the first use in
	// the next run.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, int> ();
					foreach (string line in System.IO.File.Exists (File) ? System.IO.File.ReadAllLines (File) : new string[0])
					{
						string[] pair = line.Split ('=');
						prefs[pair[0]] = int.Parse (pair[1]);
					}
				}
				return prefs;
			}
		}

		public static IEnumerable<string> lines
		{
			get { return Prefs.OrderBy (p => p.Key, StringComparer.Ordinal).Select (p => p.Key + "=" + p.Value); }
		}

		public static int GetInt (string key)
		{
			return Prefs.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Prefs[key] = value;
		}

		public static void Save ()
		{
			System.IO.File.WriteAllLines (File, lines);
		}

		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, int> ();
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to)
		{
			Console.WriteLine ("line " + from + " " + to);
		}

		public static void DrawWireSphere (Vector3 center, float radius)
		{
			Console.WriteLine ("sphere " + center + " " + radius.ToString (CultureInfo.InvariantCulture));
		}
	}
}
