/*
 * Tests the two moon scenes. ToTheMoon() builds the flight scene by hand, waits out 1 s of intro
 * and sends EndOfIntro to the camera. After that, tilt steers the player as it flies forward along
 * z, and meteors and exits are hit by placing props just ahead of it. Moon() loads the Moon level
 * with a planet under the mouse, for gravity, controls, gold quarters, the door and the final
 * exit.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MoonTests : Play
{
	/// <summary>
	/// The ToTheMoon scene: the mouse at the origin, the camera 2.4 behind it.
	/// </summary>
	static void ToTheMoon()
	{
		Application.LoadLevel("ToTheMoon");
		Scene.Manager();
		GameObject player = Scene.Prop("Player", Vector3.zero, Vector3.one);
		player.tag = "Player";
		player.AddComponent<Rigidbody>().isKinematic = true;
		// audio1 and audio2 are separate AudioSources, so the flight sound and the meteor sound
		// can be checked apart.
		player.AddComponent<MicyToTheMoon>().audio1 = player.AddComponent<AudioSource>();
		player.AddComponent<MeteorCollision>().audio2 = player.AddComponent<AudioSource>();
		new GameObject("MicyLDToTheMoon").AddComponent<Renderer>();
		new GameObject("ParticleInks").AddComponent<ParticleSystem>();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -2.4f);
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>();
		camera.AddComponent<CameraToTheMoon>();
		new GameObject("Moon").AddComponent<MoonBecomingBig>();
		new GameObject("Input").AddComponent<InputManagerToTheMoon>();
		Host.Step();
		Host.Run(1f);
		Assert.False(camera.animation.IsPlaying("CameraIntro"));
		// CameraIntro must not be playing after 1 s, and EndOfIntro is then sent by hand to start
		// the flight.
		camera.SendMessage("EndOfIntro");
	}

	static GameObject Player { get { return Find("Player"); } }

	static void Hit(string name)
	{
		// Places the named prop as a trigger 0.4 ahead of the player on z and steps once so it is
		// hit.
		Scene.Prop(name, Player.transform.position + new Vector3(0f, 0f, 0.4f), Vector3.one, true);
		Host.Step();
	}

	[Fact]
	public void TheFlightLaunchesOnTheIntrosEndAndTiltSteers()
	{
		ToTheMoon();
		// With tilt (1, -0.2), after 1 s the player is at z 20, x 0.6 × 1.69 = 1.014 and y 1.15.
		// The camera is 2.4 behind it and centred within 0.01, and the moon has grown to 1.0008^50
		// ≈ 1.041.
		Input.acceleration = new Vector3(1f, -0.2f, 0f);
		Host.Run(1f);
		Assert.Equal(20f, Player.transform.position.z, 2);
		Assert.Equal(0.6f * 1.69f, Player.transform.position.x, 3);
		Assert.Equal(1.15f, Player.transform.position.y, 3);
		Assert.True(Player.GetComponent<MicyToTheMoon>().audio1.isPlaying);
		Transform camera = Camera.main.transform;
		Assert.Equal(20f - 2.4f, camera.position.z, 2);
		Assert.True(Mathf.Abs(camera.position.x) <= 0.01f && Mathf.Abs(camera.position.y) <= 0.01f);
		Assert.Equal((float)System.Math.Pow(1.0008, 50), Find("Moon").transform.localScale.x, 3);

		// From z 1403, 0.06 s more is expected to reach 1403 + 2 × 0.4 + 1.6 = 1405.4.
		Player.transform.position = new Vector3(0f, 0f, 1403f);
		Host.Run(0.06f);
		Assert.Equal(1403f + 2 * 0.4f + 1.6f, Player.transform.position.z, 2);
	}

	[Fact]
	public void TheCameraShakesAllThroughTheFlight()
	{
		ToTheMoon();
		Host.Run(2f);
		// Fifty steps must give more than ten different camera x values, so the shake still runs
		// after 2 s.
		HashSet<float> xs = new HashSet<float>();
		for (int i = 0; i < 50; i++) {
			Host.Step();
			xs.Add(Camera.main.transform.position.x);
		}
		Assert.True(xs.Count > 10);
	}

	[Fact]
	public void ThreeMeteorHitsEndTheFlight()
	{
		ToTheMoon();
		Renderer micy = Find("MicyLDToTheMoon").renderer;
		// A meteor hit hides the mouse's model and plays audio2, and 1.8 s later the model is
		// shown again.
		Hit("Meteor");
		Assert.False(micy.enabled);
		Assert.True(Player.GetComponent<MeteorCollision>().audio2.isPlaying);
		Hit("Exit");
		Hit("Meteor");
		Host.Run(1.8f);
		Assert.True(micy.enabled);
		Hit("Meteor");
		Host.Run(1.8f);
		Hit("Meteor");
		float moon = Find("Moon").transform.localScale.x;
		// After the last hit music0 plays and the moon stops growing. The camera falls more than
		// 10 behind the player and a white overlay shows, and Map1 loads a second later.
		Assert.Equal("music0", Find("MusicManager").audio.clip.name);
		Host.Run(1f);
		Assert.Equal(moon, Find("Moon").transform.localScale.x);
		Assert.True(Camera.main.transform.position.z < Player.transform.position.z - 10f);
		Assert.Equal(1f, GUI.color.r);
		Host.Run(1f);
		Assert.Equal("Map1", Application.loadedLevelName);
	}

	[Fact]
	public void TheExitToTheMoonReturnsToTheMap()
	{
		ToTheMoon();
		// ExitToTheMoon sits 0.6 ahead, and one step unlocks Moonu and keeps the model visible.
		// After 4 s the overlay is black at half alpha, and Map1 loads after another second.
		Scene.Prop("Exit", Player.transform.position + new Vector3(0f, 0f, 0.6f), Vector3.one, true).AddComponent<ExitToTheMoon>();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Moonu"));
		Assert.True(Find("MicyLDToTheMoon").renderer.enabled);
		Host.Run(4f);
		Assert.Equal(0f, GUI.color.r);
		Assert.Equal(0.5f, GUI.color.a, 1);
		Host.Run(1f);
		Assert.Equal("Map1", Application.loadedLevelName);
	}

	/// <summary>
	/// The moon level: a planet of radius 5 at the origin, the mouse on top of it.
	/// </summary>
	static void Moon()
	{
		PlayerPrefs.SetInt("Moongc", 4);
		Scene.Level("Moon", "Credits");
		Scene.Prop("Planet", Vector3.zero, new Vector3(10f, 10f, 10f));
		// The planet's scale of 10 gives radius 5, so y 5.38 puts the mouse on its surface at the
		// same 0.38 height it has on flat levels.
		Find("Player").transform.position = new Vector3(0f, 5.38f, 0f);
		Started();
	}

	[Fact]
	public void TheMoonPullsTheMouseToItsCentreAndTheControlsDriveIt()
	{
		Moon();
		// There is no MicyRollGameplay here, yet a stroke still launches along its line at 2.58
		// times its length and spends the cheese.
		Assert.Null(Find("Player").GetComponent<MicyRollGameplay>());
		Cheeses.AddCheese();
		Micy.velocity = Vector3.zero;
		LineRenderer line = Drag(new Vector3(0f, 8.38f, 0f));
		float traitY = line.positions[1].y - line.positions[0].y;
		Release(new Vector3(0f, 8.38f, 0f));
		Assert.Equal(2.58f * traitY, Micy.velocity.y, 3);
		Assert.Equal(0, Cheeses.howManyCheeses());

		Micy.transform.position = new Vector3(0f, 5.38f, 0f);
		Micy.velocity = Vector3.zero;
		// Holding right on the surface gives y -10 × 0.02 / 1.8 ≈ -0.111 toward the centre and x
		// 600 × 0.02 × 0.02 = 0.24. At y 20, off the ground, the push falls to 300 × 0.02 × 0.02 /
		// 1.8 ≈ 0.00667.
		Hold(Scene.OnHud("HUDDirectionRight"));
		Assert.Equal(-10f * 0.02f / 1.8f, Micy.velocity.y, 4);
		Assert.Equal(600f * 0.02f * 0.02f, Micy.velocity.x, 4);
		Micy.transform.position = new Vector3(0f, 20f, 0f);
		Micy.velocity = Vector3.zero;
		Host.Step();
		Assert.Equal(300f * 0.02f * 0.02f / 1.8f, Micy.velocity.x, 4);
		Input.touches = new Touch[0];

		Press(Scene.OnHud("HUDPauseButton"));
		Assert.True(Micy.isKinematic);
		Press(Scene.OnHud("HUDPauseButton"));
		Assert.False(Micy.isKinematic);

		// With TriggerEnd1 at the mouse, a speed of 10 is brought to 3.5 within 0.04 s.
		Scene.Prop("TriggerEnd1", Micy.transform.position, Vector3.one, true);
		Micy.velocity = new Vector3(10f, 0f, 0f);
		Host.Run(0.04f);
		Assert.Equal(3.5f, Micy.velocity.magnitude, 3);
	}

	[Fact]
	public void TiltDrivesTheMoonRoller()
	{
		PlayerPrefs.SetInt("gyroscope", 1);
		Moon();
		Micy.velocity = Vector3.zero;
		Input.acceleration = new Vector3(0f, 0.2f, 0f);
		Host.Step();
		// A tilt of 0.2 gives -600 × 0.02 × 0.02 × 0.4 = -0.096 along x.
		Assert.Equal(-600f * 0.02f * 0.02f * 0.4f, Micy.velocity.x, 4);
	}

	[Fact]
	public void GoldQuartersOpenTheMoonDoor()
	{
		Moon();
		GameObject quarter = Scene.Prop("Quarter", Micy.transform.position, Vector3.one, true);
		quarter.AddComponent<AudioSource>();
		// Collecting quarter 3 saves GM3 and stops its particles.
		GoldMoonQuarter script = quarter.AddComponent<GoldMoonQuarter>();
		script.GoldMoonNumber = 3;
		script.emetteurParticules = quarter.AddComponent<ParticleSystem>();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("GM3"));
		Assert.False(script.emetteurParticules.isPlaying);

		// The door is built twice. With only GM3 saved, Part1 is removed while the collider and
		// Particles1 stay. With all four quarters saved, Part1 stays, Particles1 goes and the
		// collider is disabled. Part3 stays both times, and each pass destroys the leftovers so
		// the next finds fresh objects by name.
		for (int all = 0; all < 2; all++) {
			if (all == 1) {
				PlayerPrefs.SetInt("GM1", 1);
				PlayerPrefs.SetInt("GM2", 1);
				PlayerPrefs.SetInt("GM4", 1);
			}
			GameObject door = Scene.Prop("Door", new Vector3(20f, 0f, 0f), Vector3.one);
			MoonDoor moonDoor = door.AddComponent<MoonDoor>();
			moonDoor.part1 = new GameObject("Part1");
			moonDoor.part3 = new GameObject("Part3");
			moonDoor.particles1 = new GameObject("Particles1");
			Host.Step();
			Assert.Equal(all == 1, Find("Part1") != null);
			Assert.NotNull(Find("Part3"));
			Assert.Equal(all == 0, door.collider.enabled);
			Assert.Equal(all == 0, Find("Particles1") != null);
			Object.Destroy(door);
			Object.Destroy(Find("Part3"));
			Object.Destroy(Find("Particles1"));
			Host.Step();
		}
	}

	[Fact]
	public void TheMoonExitEndsTheGameWithTheCredits()
	{
		Moon();
		// ExitMoon sets Finalu and Ended (sum 2) and plays music5. It fades to black, half done
		// after 2 s, and loads Credits after 4.
		Scene.Prop("ExitMoon", Micy.transform.position, Vector3.one, true).AddComponent<ExitMoon>();
		Host.Step();
		Assert.Equal(2, PlayerPrefs.GetInt("Finalu") + PlayerPrefs.GetInt("Ended"));
		Assert.Equal("music5", Find("MusicManager").audio.clip.name);
		Host.Run(2f);
		Assert.Equal(0.5f, GUI.color.a, 1);
		Assert.Equal(0f, GUI.color.r);
		Host.Run(2f);
		Assert.Equal("Credits", Application.loadedLevelName);
	}
}
