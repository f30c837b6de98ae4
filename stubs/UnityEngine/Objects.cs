// Stand-in for the Unity engine: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			Engine.Log ((GameObject)obj, "destroyed");
			Engine.destroying.Add ((GameObject)obj);
		}

		/// <summary>Copies a prefab with its children and its components' field values.</summary>
		public static Object Instantiate (Object original)
		{
			GameObject copy = ((GameObject)original).Copy (original.name + "(Clone)");
			Engine.Log (copy, "created");
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)AddComponent (typeof (Transform));
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (value != active)
				Engine.Log (this, value ? "shown" : "hidden");
			active = value;
		}

		/// <summary>The first active object of the loaded scene with that name.</summary>
		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name && o.activeInHierarchy);

		public Component AddComponent (Type componentType)
		{
			Component c = (Component)Activator.CreateInstance (componentType);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default;
		}

		public void SendMessage (string methodName)
		{
			if (!Engine.Send (this, methodName))
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy (string name)
		{
			GameObject copy = new GameObject (name);
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (c != transform)
				{
					Component k = c.Clone ();
					k.gameObject = copy;
					copy.components.Add (k);
				}
			foreach (Transform child in transform.children)
			{
				Transform t = child.gameObject.Copy (child.gameObject.name).transform;
				t.parent = copy.transform;
				t.localPosition = child.localPosition;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public void SendMessage (string methodName) => gameObject.SendMessage (methodName);

		internal Component Clone () => (Component)MemberwiseClone ();
	}

	/// <summary>Positions are translations only: a world position is the parents' positions plus the local one.</summary>
	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 world = position;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = world;
			}
		}

		/// <summary>A child of that name, inactive too.</summary>
		public Transform Find (string n) => children.Find (c => c.gameObject.name == n);

		public Transform GetChild (int index) => children[index];
	}

	/// <summary>A part that can be switched on and off; each switch is logged.</summary>
	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (value != on)
					Engine.Log (gameObject, GetType ().Name + (value ? " on" : " off"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the coroutine at once up to its first yield; the frames resume it.</summary>
		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (gameObject, routine);

		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, Engine.Any).Invoke (this, null));
	}
}
