// Stand-in for the game engine's objects and components: only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			if (a is null) return b is null || b.destroyed;
			if (b is null) return a.destroyed;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// Anything other than a GameObject throws InvalidCastException here; Unity also accepts a
		/// component, clones its GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original) => Engine.Clone ((GameObject)original, null, null);
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Clone ((GameObject)original, position, rotation);
		public static void Destroy (Object obj)
		{
			if (!(obj is null)) Engine.destroys.Add (obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal bool active = true, prefab;
		internal readonly List<Component> components = new List<Component> ();
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = Add (new Transform ());
			Engine.objects.Add (this);
		}

		internal T Add<T> (T c) where T : Component
		{
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour m) Engine.behaviours.Add (m);
			return c;
		}
		public void SetActive (bool value) => active = value;
		public T AddComponent<T> () where T : Component => Add ((T)Activator.CreateInstance (typeof (T), true));
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);
		/// <summary>
		/// Inactive objects are searched too here; Unity's GetComponentInChildren without
		/// includeInactive skips components on inactive GameObjects.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform)
				found = found ?? child.gameObject.GetComponentInChildren<T> ();
			return found;
		}
		/// <summary>
		/// Any tag string is matched here; Unity throws for a tag that is not defined in the
		/// project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (g => g.tag == tag && Engine.Live (g));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () where T : Component => gameObject.GetComponentInChildren<T> ();
	}

	// Position is the parent's position plus localPosition; rotation and scale of parents are ignored.
	public sealed class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = new Quaternion (0, 0, 0, 1);
		public Quaternion rotation => localRotation;
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }
		public Vector3 position {
			get => _parent is null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent is null ? value : value - _parent.position;
		}
		public Transform parent {
			get => _parent;
			set { Vector3 p = position; Attach (value); position = p; }
		}
		internal void Attach (Transform p)
		{
			_parent?.children.Remove (this);
			_parent = p;
			p?.children.Add (this);
		}
		public IEnumerator GetEnumerator () => children.ToList ().GetEnumerator ();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public static void print (object message) => Console.Error.WriteLine (message);
		public Coroutine StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
