using UnityEngine;

/// <summary>
/// Each test starts on an empty scene, as the host would: Level1-1 (maximum 4) on a ground whose
/// top is at y 0, the mouse at x 0.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Host.Reset();
	}

	protected static void Level(string name = "Level1-1")
	{
		PlayerPrefs.SetInt(name + "gc", 4);
		Scene.Level(name, "Level1-2");
		Scene.Prop("Ground", new Vector3(0f, -0.5f, 0f), new Vector3(60f, 1f, 1f));
	}

	/// <summary>
	/// Steps past the Start clip, which holds the mouse.
	/// </summary>
	protected static void Started()
	{
		Host.Run(1.1f);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static Rigidbody Micy { get { return Find("Player").rigidbody; } }

	protected static CheeseManager Cheeses { get { return Find("Manager").GetComponent<CheeseManager>(); } }

	/// <summary>
	/// A finger put on the screen point and held for the frames.
	/// </summary>
	protected static void Hold(Vector3 screenPoint, int frames = 1, int finger = 0)
	{
		Scene.Touch(finger, screenPoint, TouchPhase.Began);
		Host.Step();
		for (int i = 1; i < frames; i++) {
			Scene.Touch(finger, screenPoint, TouchPhase.Stationary);
			Host.Step();
		}
	}

	protected static void Lift(Vector3 screenPoint, int finger = 0)
	{
		Scene.Touch(finger, screenPoint, TouchPhase.Ended);
		Host.Step();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// A finger put on the screen point, held for the frames, then lifted.
	/// </summary>
	protected static void Press(Vector3 screenPoint, int frames = 1, int finger = 0)
	{
		Hold(screenPoint, frames, finger);
		Lift(screenPoint, finger);
	}

	/// <summary>
	/// Puts a finger on the world point, moves it there, and leaves it down; returns the line.
	/// </summary>
	protected static LineRenderer Drag(Vector3 world, int finger = 1)
	{
		Scene.Touch(finger, Scene.OnScreen(world), TouchPhase.Began);
		Host.Step();
		Scene.Touch(finger, Scene.OnScreen(world), TouchPhase.Moved);
		Host.Step();
		GameObject trait = GameObject.FindWithTag("Trait");
		return trait == null ? null : trait.GetComponent<LineRenderer>();
	}

	protected static void Release(Vector3 world, int finger = 1)
	{
		Lift(Scene.OnScreen(world), finger);
	}

	/// <summary>
	/// A mouse click at the screen point, as the menus read it.
	/// </summary>
	protected static void Click(Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		Input.mouseButtonDown = true;
		Host.Step();
		Input.mouseButtonUp = true;
		Host.Step();
	}
}
