// A plain stand-in for the Unity engine, not the engine itself: the frame loop that Unity runs.
// This class is not Unity API: it is for the host's part (the example and the tests), which builds
// a scene's objects in code and steps it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Object> kept = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int frame;

		/// <summary>
		/// An object outside the scene, such as a prefab: it does not act until instantiated.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			components.Remove(prefab.transform);
			prefab.inScene = false;
			return prefab;
		}

		/// <summary>
		/// Empties the scene, kept objects included, clears PlayerPrefs and the input, and sets the
		/// time back to 0.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			kept.Clear();
			components.Clear();
			destroyQueue.Clear();
			routines.Clear();
			Physics.contacts.Clear();
			frame = 0;
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			Input.mouseButtonDown = Input.mouseButtonHeld = Input.mouseButtonUp = false;
			Screen.width = 1920;
			Screen.height = 1200;
			Application.loadedLevelName = "";
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Step();
		}

		/// <summary>
		/// One frame: Awake then Start for the components that have not had them, FixedUpdate, the
		/// physics step, Update, coroutines, animations, LateUpdate, OnGUI, then what was destroyed
		/// is removed and the time advances.
		/// </summary>
		public static void Step()
		{
			for (List<Component> due = Due(); due.Count > 0; due = Due()) {
				foreach (Component c in due) {
					if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
				}
				foreach (Component c in due) {
					if (!c.started) { c.started = true; Call(c, "Start"); }
				}
			}
			Send("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Send("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner == null || !r.owner.gameObject.active) routines.Remove(r);
				else if (frame >= r.wakeFrame && !Resume(r)) routines.Remove(r);
			}
			foreach (Component c in components.ToArray()) {
				Animation a = c as Animation;
				if (a != null && a.enabled && a.gameObject.active) a.Advance(Time.deltaTime);
			}
			Send("LateUpdate");
			Send("OnGUI");
			Input.mouseButtonDown = Input.mouseButtonUp = false;
			foreach (Object o in destroyQueue.ToArray()) {
				GameObject g = o as GameObject;
				Component c = o as Component;
				if (g != null) {
					objects.Remove(g);
					foreach (Component part in g.components) { part.destroyed = true; components.Remove(part); }
				} else if (c != null) {
					components.Remove(c);
					c.gameObject.components.Remove(c);
				}
				o.destroyed = true;
			}
			destroyQueue.Clear();
			frame++;
		}

		static List<Component> Due()
		{
			return components.FindAll(c => !c.started && c.gameObject.active);
		}

		static void Send(string message)
		{
			foreach (Component c in components.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b != null && b.enabled && b.started && b.gameObject.active) Call(c, message);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Resume(r)) routines.Add(r);
		}

		static bool Resume(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeFrame = frame + (wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001f));
			return true;
		}

		/// <summary>
		/// Calls a method by its name, public or private, as Unity's messages do: with the values
		/// sent, or with none where it takes none; a method that takes more gets no call, even where
		/// its parameters are optional. Returns what it returned, or null where none was called.
		/// </summary>
		internal static object Call(object target, string method, params object[] args)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + method + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
					x => x.Name == method && (x.GetParameters().Length == args.Length || x.GetParameters().Length == 0));
				methods[key] = m;
			}
			if (m == null) return null;
			object[] values = m.GetParameters().Length == 0 ? null : args;
			try {
				return m.Invoke(target, values);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
