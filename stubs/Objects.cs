// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the members that the scripts in src/ call. Scene objects live in
// Engine's list; the lifecycle calls and the frame are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>False for null and for what Destroy has removed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>Deferred to the end of the frame; null is ignored.</summary>
		public static void Destroy(Object o)
		{
			if (o) Engine.destroys.Add(o);
		}

		/// <summary>A copy of a GameObject with its components and children, put in the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.Copy(original as GameObject);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Wake(copy);
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			if (value) Engine.Wake(this);
			else Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>Adds what [RequireComponent] names first; a MonoBehaviour in the scene wakes at once.</summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && Engine.objects.Contains(this) && activeInHierarchy) Engine.Wake(m);
			return c;
		}

		/// <summary>Calls that method on each MonoBehaviour here, private ones too; an IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour m in components.FindAll(c => c is MonoBehaviour))
			{
				var method = Engine.Method(m.GetType(), methodName);
				if (method == null) continue;
				if (Engine.Invoke(method, m, value) is IEnumerator routine) Engine.Run(m, routine);
			}
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		/// <summary>Turning a woken MonoBehaviour on calls its OnEnable.</summary>
		public bool enabled
		{
			get { return on; }
			set
			{
				bool was = on;
				on = value;
				if (value && !was && this is MonoBehaviour m && m.awake && gameObject.activeInHierarchy) Engine.Call(m, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(string methodName)
		{
			StartCoroutine(methodName, null);
		}

		/// <summary>By name, private ones too; runs at once up to its first yield.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			Engine.Run(this, (IEnumerator)Engine.Invoke(Engine.Method(GetType(), methodName), this, value));
		}
	}

	/// <summary>World position = parent's position + local; parents' scale and rotation are not applied.</summary>
	public class Transform : Component
	{
		Vector3 local;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>The rotation store that DORotate and iTween turn, in degrees.</summary>
		public Vector3 eulerAngles;
		/// <summary>Set by any assignment of the position, even of the same value; the scripts clear it.</summary>
		public bool hasChanged;

		public Vector3 localPosition
		{
			get { return local; }
			set
			{
				hasChanged = true;
				local = value;
			}
		}

		public Vector3 position
		{
			get { return up == null ? local : up.position + local; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Transform parent
		{
			get { return up; }
			set { SetParent(value); }
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public int childCount { get { return children.Count; } }
	}
}
