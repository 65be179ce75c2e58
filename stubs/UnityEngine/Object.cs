// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): plain objects in one scene, found by name, path or tag. Only what src/ and the
// host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool kept;

		public static void Destroy (Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray ())
				{
					Destroy (child.gameObject);
				}
				go.transform.parent?.children.Remove (go.transform);
				go.components.ForEach (c => c.destroyed = true);
				GameObject.all.Remove (go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove (c);
			}
			// Destroy takes effect at once here, while Unity carries it out after the current
			// Update loop.
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			target.kept = true;
		}

		// Every component of type T on an active object, in the order the objects were made.
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool Kept
		{
			get { return kept || transform.parent != null && transform.parent.gameObject.Kept; }
		}

		public void SetActive (bool value)
		{
			// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake here: the script gets it at the engine's next frame or load, whereas Unity
			// calls Awake inside AddComponent on an active object.
			T c = new T { name = name, gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			// Inactive children are included; Unity's overload without arguments leaves them out.
			return components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		// A name, or a path "A/B/C" from an object named A down its children; active objects only.
		public static GameObject Find (string name)
		{
			string[] parts = name.Split ('/');
			GameObject found = all.FirstOrDefault (g => g.activeInHierarchy && g.name == parts[0]);
			for (int i = 1; i < parts.Length && found != null; i++)
			{
				found = found.transform.children.Select (t => t.gameObject).FirstOrDefault (g => g.activeSelf && g.name == parts[i]);
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// Any tag no active object carries gives null; Unity throws for a tag that is not
			// defined.
			return all.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentT?.children.Remove (this);
				parentT = value;
				parentT?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentT is null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT is null ? value : Quaternion.Inverse (parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT is null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.StartCoroutine (this, methodName);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopCoroutine (this, methodName);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.InvokeRepeating (this, methodName, time, repeatRate);
		}
	}
}
