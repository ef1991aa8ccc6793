/*
 * Builds Level1-1 through Scene and plays it frame by frame with Host.Step, setting Input.touches
 * as a player would. It waits while the player's rigidbody is kinematic, holds the right HUD
 * button until two cheeses are counted, and strokes toward the exit trigger. It then runs five
 * seconds and prints the saved values.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays Level1-1 as Unity would: waits for the Start clip, holds the right arrow until both
/// cheeses are eaten, draws a stroke toward the exit, and steps on until the score is counted.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Set before the level exists, so scripts that read it in Awake or Start already see 4
		// rather than the 0 an unset key gives.
		PlayerPrefs.SetInt("Level1-1gc", 4);
		Scene.Level("Level1-1", "Level1-2");
		Scene.Prop("Ground", new Vector3(10f, -0.5f, 0f), new Vector3(60f, 1f, 1f));
		Scene.Cheese(new Vector3(3f, 0.5f, 0f));
		Scene.Cheese(new Vector3(6f, 0.5f, 0f));
		GameObject exit = Scene.Prop("Exit", new Vector3(4.5f, 3.5f, 0f), new Vector3(2f, 2f, 1f), true);
		exit.AddComponent<Exit>();

		Rigidbody micy = GameObject.Find("Player").rigidbody;
		CheeseManager cheeses = GameObject.Find("Manager").GetComponent<CheeseManager>();
		Host.Step();
		while (micy.isKinematic) Host.Step();
		Console.WriteLine("Start clip over at {0:F2} s, the mouse on the ground at {1}", Time.time, micy.transform.position);

		Scene.Touch(0, Scene.OnHud("HUDDirectionRight"), TouchPhase.Began);
		Host.Step();
		// Host.Step never clears Input.touches, so this one Stationary touch is seen on each frame
		// of the loop below. The loop ends by frame 500 at the latest, since Time.time is the
		// frame count times 0.02 s.
		Scene.Touch(0, Scene.OnHud("HUDDirectionRight"), TouchPhase.Stationary);
		while (cheeses.howManyCheeses() < 2 && Time.time < 10f) Host.Step();
		Scene.Touch(0, Scene.OnHud("HUDDirectionRight"), TouchPhase.Ended);
		Host.Step();
		Console.WriteLine("Cheeses held after the cheeses: {0}, the mouse at {1}", cheeses.howManyCheeses(), micy.transform.position);

		Scene.Touch(1, Scene.OnScreen(exit.transform.position), TouchPhase.Began);
		Host.Step();
		Scene.Touch(1, Scene.OnScreen(exit.transform.position), TouchPhase.Moved);
		Host.Step();
		Scene.Touch(1, Scene.OnScreen(exit.transform.position), TouchPhase.Ended);
		Host.Step();
		// Cleared so the Ended touch is not seen again on the frames run below.
		Input.touches = new Touch[0];
		Console.WriteLine("Cheeses held after the stroke: {0}, the mouse flying at {1}", cheeses.howManyCheeses(), micy.velocity);

		// Run rounds 5 / 0.02 to 250 frames.
		Host.Run(5f);
		Console.WriteLine("The mouse at the exit: {0}", micy.transform.position);
		Console.WriteLine("Level1-2u: {0}, Level1-1c: {1}", PlayerPrefs.GetInt("Level1-2u"), PlayerPrefs.GetInt("Level1-1c"));
		Console.WriteLine("Inks counted: {0}, loaded level: {1}", Scene.InksCounted(), Application.loadedLevelName);
	}
}
