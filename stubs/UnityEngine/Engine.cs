// A plain stand-in for the Unity engine, not the engine itself: camera, screen, input, time, saves,
// levels, resources, sound, animation and drawing. Nothing is drawn and no sound is played; only
// the members that the game's scripts call, and what the host sets, are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { A, D, Q, S, W, Z }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets the touches, the tilt, the mouse and the keys; a button's down and up last one
	/// frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButtonHeld, mouseButtonUp;
		public static readonly List<string> keysHeld = new List<string>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButtonHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }
		public static bool GetKey(string name) { return keysHeld.Contains(name); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key.ToString().ToLower()); }
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Host.frame * deltaTime; } }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1200;
	}

	/// <summary>
	/// Orthographic, looking along +z; the screen spans twice orthographicSize in height.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>
		/// Unloads the current scene's objects at the end of the frame, but those kept by
		/// DontDestroyOnLoad; the host builds the next scene's objects, if it plays on.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (GameObject g in Host.objects) {
				if (!Host.kept.Contains(g)) Object.Destroy(g);
			}
		}
	}

	public static class Resources
	{
		/// <summary>
		/// No art or sound is shipped: a blank placeholder of that type, named after the path.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = path;
			return placeholder;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Records what plays; no sound.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { lastOneShot = shot; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public float length = 1f;
		internal bool playing;
	}

	/// <summary>
	/// A clip plays for its length (1 s unless the host sets it) at its speed, then stops. No
	/// curves and no events: the host does what they would.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] {
			get {
				AnimationState s = states.Find(x => x.name == name);
				if (s == null) { s = new AnimationState { name = name }; states.Add(s); }
				return s;
			}
		}

		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		public bool IsPlaying(string name) { return this[name].playing; }

		public bool Play() { return Play(states.Count > 0 ? states[0].name : "Default"); }

		public bool Play(string name)
		{
			AnimationState clip = this[name];
			foreach (AnimationState s in states) {
				if (s != clip) s.playing = false;
			}
			if (!clip.playing) clip.time = clip.speed < 0f ? clip.length : 0f;
			clip.playing = true;
			return true;
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states) {
				if (!s.playing) continue;
				s.time += dt * s.speed;
				if (s.time >= s.length || (s.speed < 0f && s.time <= 0f)) { s.playing = false; s.time = 0f; }
			}
		}

		internal override Component Clone()
		{
			Animation copy = (Animation)base.Clone();
			copy.states = states.ConvertAll(s => new AnimationState { name = s.name, speed = s.speed, length = s.length });
			return copy;
		}
	}

	public class Texture2D : Object
	{
		public static readonly Texture2D whiteTexture = new Texture2D();
	}

	public class Material
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class LineRenderer : Renderer
	{
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[2];

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		internal override Component Clone()
		{
			LineRenderer copy = (LineRenderer)base.Clone();
			copy.positions = (Vector3[])positions.Clone();
			return copy;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class GUI
	{
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture2D image) { }
	}
}
