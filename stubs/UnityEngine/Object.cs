// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. The lifecycle they take part in is run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Unity's Object also overloads == so that a destroyed object equals null; here only this
		/// bool test sees destruction.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }

		public static void Destroy(Object o) { Engine.Destroy(o); }

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.Created(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unity calls Awake on a component added to an active object at once; here it waits for
		/// the next WakeAll.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}


		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (!live) return;
			// Every unawoken script in the scene is woken here, while Unity wakes only this
			// hierarchy and also calls OnEnable and OnDisable.
			if (value) Engine.WakeAll();
			else Engine.StopDeactivated();
		}

		/// <summary>
		/// Only an exact name matches here; Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var g in Engine.Live)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (var g in Engine.Live)
				if (g.tag == tag && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		/// <summary>Called on the copy that Instantiate makes, to unshare what must not be shared.</summary>
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int readyFrame;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			// Here the local position stays when the parent changes, so the world position moves;
			// Unity keeps the world position by default.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored here, though Unity applies them.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public Transform FindChild(string n) { return children.Find(c => c.name == n); }
	}
}
