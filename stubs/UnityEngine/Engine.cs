// Stand-in for the Unity engine: the host's own part, which the player drives. It holds the scene
// list and the loaded scene's objects, runs the frames and the coroutines, keeps the pointer and
// writes the event log of what a person would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly List<string> log = new List<string> ();
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static float aspect = 16f / 9f;
		public static bool quit;
		public static GameObject pointer;
		public static Vector3 acceleration;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroying = new List<GameObject> ();
		internal static int frame, levelFrame, loadedLevel, pendingLevel = -1;
		internal static bool down, held, up, escape;
		internal static Vector3 mousePosition;
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<Routine> routines = new List<Routine> ();
		static GameObject pressed;

		class Routine
		{
			public GameObject owner;
			public IEnumerator body;
			public float wake;
		}

		public static void Log (GameObject o, string what)
		{
			log.Add (Time.time.ToString ("0.00").PadLeft (7) + " " + (o == null ? "" : o.name + ": ") + what);
		}

		/// <summary>The loaded scene's object of that name, inactive too; prefabs are not in the scene.</summary>
		public static GameObject Named (string name) => objects.Find (o => o.name == name);

		/// <summary>Makes an object a prefab: it and its children leave the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject o)
		{
			Remove (o);
			return o;
		}

		/// <summary>Takes an object and its children out of the scene: they are found and run no more.</summary>
		static void Remove (GameObject o)
		{
			objects.Remove (o);
			routines.RemoveAll (r => r.owner == o);
			foreach (Transform child in o.transform.children)
				Remove (child.gameObject);
		}

		public static void Press () { down = held = true; Frame (); }

		public static void Release () { up = true; held = false; Frame (); }

		public static void Move (float dx, float dy) { mousePosition += new Vector3 (dx, dy); Frame (); }

		public static void Escape () { escape = true; Frame (); }

		public static void Frame ()
		{
			if (pendingLevel >= 0)
				Load ();
			for (bool fresh = true; fresh; )
			{
				fresh = false;
				foreach (MonoBehaviour b in Behaviours ())
					if (!b.started)
					{
						b.started = fresh = true;
						Call (b, "Start");
					}
			}
			GameObject over = Hit ();
			if (down)
				Send (pressed = over, "OnMouseDown");
			else if (held)
				Send (pressed, "OnMouseDrag");
			Send (over, "OnMouseOver");
			if (up)
			{
				Send (pressed, "OnMouseUp");
				pressed = null;
			}
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "Update");
			foreach (Routine r in routines.ToArray ())
				if (routines.Contains (r) && Time.time + 0.001f >= r.wake)
					Step (r);
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "LateUpdate");
			foreach (GameObject o in destroying)
			{
				o.transform.parent = null;
				Remove (o);
			}
			destroying.Clear ();
			down = up = escape = false;
			frame++;
		}

		static void Load ()
		{
			objects.Clear ();
			routines.Clear ();
			pressed = pointer = null;
			loadedLevel = pendingLevel;
			pendingLevel = -1;
			levelFrame = frame;
			Log (null, "scene " + scenes[loadedLevel].name);
			scenes[loadedLevel].build ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour b && b.enabled)
							list.Add (b);
			return list;
		}

		/// <summary>The object under the pointer, when it is in the scene, active and has an enabled collider.</summary>
		internal static GameObject Hit ()
		{
			Collider c = pointer != null && objects.Contains (pointer) && pointer.activeInHierarchy ? pointer.GetComponent<Collider> () : null;
			return c != null && c.enabled ? pointer : null;
		}

		/// <summary>Calls the named method on each behaviour of the object; false when none has it.</summary>
		internal static bool Send (GameObject o, string method)
		{
			bool received = false;
			if (o != null)
				foreach (Component c in o.components.ToArray ())
					if (c is MonoBehaviour b && Call (b, method))
						received = true;
			return received;
		}

		/// <summary>Calls the named method, whatever its access; false when the behaviour has none.</summary>
		internal static bool Call (MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType ().GetMethod (method, Any, null, Type.EmptyTypes, null);
			if (m == null)
				return false;
			try
			{
				m.Invoke (b, null);
			}
			catch (TargetInvocationException e)
			{
				Error (b.gameObject, e.InnerException);
			}
			return true;
		}

		static void Error (GameObject o, Exception e)
		{
			Log (o, "error " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n')[0].Trim ());
		}

		internal static void StartCoroutine (GameObject owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step (r))
				routines.Add (r);
		}

		static bool Step (Routine r)
		{
			bool more = false;
			try
			{
				more = r.body.MoveNext ();
			}
			catch (Exception e)
			{
				Error (r.owner, e);
			}
			if (!more)
				routines.Remove (r);
			else
				r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : step);
			return more;
		}
	}
}
