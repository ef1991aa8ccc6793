// A plain stand-in for the Unity engine, not the engine itself: objects, components, their lookups
// and their messages. Only the members that the game's scripts and the host's part call.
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
		/// As in Unity, a destroyed object equals null and is false as a bool.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = ReferenceEquals(a, null) || a.destroyed;
			bool bIsNull = ReferenceEquals(b, null) || b.destroyed;
			if (aIsNull || bIsNull) return aIsNull && bIsNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null)) Host.destroyQueue.Add(obj);
		}

		/// <summary>
		/// The object stays when a level is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			// A component passed here is listed, but Application.LoadLevel checks only GameObjects
			// against this list, so that component's object is still destroyed; Unity keeps it.
			Host.kept.Add(target);
		}

		/// <summary>
		/// A copy of a GameObject with copies of its components; for a component, the copy of its
		/// object's component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			// Only this object's own components are copied, as shallow member copies. Children are
			// not instantiated, and references to other objects still point at the originals,
			// while Unity copies the child hierarchy and remaps references inside it.
			foreach (Component c in source.components) {
				if (!(c is Transform)) copy.Add(c.Clone());
			}
			if (component == null) return copy;
			return copy.components[source.components.IndexOf(component)];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are searched, so asking for GameObject finds nothing here, while
			// Unity returns the active GameObjects.
			List<Component> found = Host.components.FindAll(c => type.IsInstanceOfType(c) && c.gameObject.active);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene) Host.components.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>
		/// Calls the method, public or private, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			// A message that no component handles is dropped silently, while Unity by default logs
			// an error.
			foreach (Component c in components.ToArray()) Host.Call(c, methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray()) Host.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(g => g.active && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that matches no active object gives null here, a tag never defined included;
			// Unity throws for an undefined tag.
			return Host.objects.Find(g => g.active && g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(g => g.active && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		internal virtual Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs to the first yield at once; resumes after a WaitForSeconds or, on null, next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Call(this, methodName));
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Relative to the parent's position only: there is no parent rotation or scale here.
		/// </summary>
		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			rotation = rotation * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
