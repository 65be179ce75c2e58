// The example host, in the engine's place: it loads a scene (choosecar when none is named), runs a
// frame, then reads commands from standard input to its end, one frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Loads the scene named by the first argument, or choosecar, and runs one frame so its scripts
	/// get Awake and Start before any command. After that, each line of standard input is one
	/// command. If a command throws, the line and the message are printed and the loop goes on to
	/// the next line.
	/// </summary>
	public static void Main (string[] args)
	{
		Scenes.Register ();
		Engine.Load (args.Length > 0 ? args[0] : "choosecar");
		Engine.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			try
			{
				Command (line);
			}
			catch (Exception e)
			{
				Console.WriteLine (line + ": " + e.Message);
			}
		}
	}

	static float Number (string text)
	{
		// Invariant culture, so "0.5" parses the same whatever the machine's locale; a malformed
		// number throws, and Main reports it.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	public static void Command (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line returns before the closing frame, so it costs no game time.
		if (word.Length == 0)
		{
			return;
		}
		switch (word[0])
		{
			case "wait":
				// Seconds become frames of Time.deltaTime: "wait 1" is 1 / 0.02 = 50 frames, plus
				// the one frame every command ends with; 0.01 or less rounds to none.
				for (int i = (int) Math.Round (Number (word[1]) / Time.deltaTime); i > 0; i--)
				{
					Engine.Frame ();
				}
				break;
			case "press":
				Input.held.Add (word[1]);
				break;
			case "release":
				Input.held.Remove (word[1]);
				break;
			case "tilt":
				Input.acceleration = new Vector3 (Number (word[1]), 0, 0);
				break;
			case "move":
				GameObject.Find (word[1]).transform.localPosition = new Vector3 (Number (word[2]), Number (word[3]), Number (word[4]));
				break;
			case "ground":
				// Every active wheel gets this object's collider as its ground. An object without
				// a collider gives null, so the wheels report no ground hit; an unknown name
				// throws.
				Collider ground = GameObject.Find (word[1]).GetComponent<Collider> ();
				foreach (WheelCollider wheel in Object.FindObjectsOfType<WheelCollider> ())
				{
					wheel.ground = ground;
				}
				break;
			case "pref":
				PlayerPrefs.SetInt (word[1], int.Parse (word[2]));
				break;
			case "prefs":
				Console.WriteLine (string.Join (Environment.NewLine, PlayerPrefs.lines));
				break;
			case "show":
				Show (word.Length > 1 ? word[1] : "");
				break;
			default:
				// A tapped button, or a message the engine would send.
				if (Object.FindObjectsOfType<MonoBehaviour> ().Count (b => Engine.Send (b, word[0], word.Length > 1 ? word[1] : null)) == 0)
				{
					// Count calls Send on every active behaviour, so each one that has the method
					// runs, not just the first; this prints only when none had it.
					Console.WriteLine ("nothing here has " + word[0]);
				}
				break;
		}
		// Each command ends with one frame, so a scene load it asked for is done before the next
		// line is read.
		Engine.Frame ();
	}

	static string Path (Transform t)
	{
		// Names joined from the root down, as in "Camera/NitroText".
		return t.parent == null ? t.name : Path (t.parent) + "/" + t.name;
	}

	// A line per component of each active object whose path holds the text: its public values.
	static void Show (string text)
	{
		foreach (Transform t in Object.FindObjectsOfType<Transform> ().Where (t => Path (t).Contains (text)))
		{
			foreach (Component c in t.gameObject.GetComponents<Component> ())
			{
				List<string> values = new List<string> ();
				foreach (MemberInfo m in c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance))
				{
					// Members declared by Component or its bases, and anything that is neither a
					// field nor a property, give null and are left out.
					object v = m.DeclaringType.IsAssignableFrom (typeof (Component)) ? null : m is FieldInfo f ? f.GetValue (c) : (m as PropertyInfo)?.GetValue (c);
					v = v is Quaternion q ? q.eulerAngles : v is Material material ? material.color : v is Texture texture ? texture.name : v;
					if (v is bool || v is int || v is float || v is string || v is Vector3 || v is Color || v is Rect)
					{
						values.Add (m.Name + "=" + Convert.ToString (v, CultureInfo.InvariantCulture));
					}
				}
				Console.WriteLine (Path (t) + " " + c.GetType ().Name + ": " + string.Join (" ", values));
			}
		}
	}
}
