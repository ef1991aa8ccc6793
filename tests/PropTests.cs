/*
 * Xunit tests for level props and movers on the simulated host. Zone makes a prop at the mouse's
 * height of 0.38, MoveTo places the mouse and steps one frame so props react, and AssertGlued
 * pushes the mouse and reads the glue state one step later. The speed cap, backdrop and clock
 * tests build bare objects instead of a level.
 */
using UnityEngine;
using Xunit;

public class PropTests : Play
{
	static GameObject Zone(string name, float x, float width = 1f)
	{
		return Scene.Prop(name, new Vector3(x, 0.38f, 0f), new Vector3(width, 1f, 1f), true);
	}

	static void MoveTo(float x)
	{
		Micy.transform.position = new Vector3(x, 0.38f, 0f);
		Host.Step();
	}

	static void AssertGlued(bool glued)
	{
		Micy.velocity = new Vector3(5f, 0f, 0f);
		Host.Step();
		Assert.Equal(!glued, Micy.useGravity);
		// Glued means gravity off and the speed held at 0.1; free means gravity on and the
		// pushed-in 5 kept.
		Assert.Equal(glued ? 0.1f : 5f, Micy.velocity.magnitude, 3);
	}

	[Fact]
	public void BlobAndGreenLiquidGlueTheMouseWhileInside()
	{
		Level();
		Zone("Blob", 5f).AddComponent<Blob>();
		Zone("Liquid", -5f).AddComponent<GreenLiquid>();
		Started();
		MoveTo(5f);
		AssertGlued(true);
		Assert.Equal("glue", Micy.audio.lastOneShot.name);
		MoveTo(10f);
		AssertGlued(false);
		// Out of any zone, a speed of 25 is capped at 20.
		Micy.velocity = new Vector3(25f, 0f, 0f);
		Host.Step();
		Assert.Equal(20f, Micy.velocity.magnitude, 3);
		MoveTo(-5f);
		AssertGlued(true);
		MoveTo(-10f);
		AssertGlued(false);
	}

	[Fact]
	public void TheGreenBlobGluesForGoodButItsHoleFrees()
	{
		Level();
		Zone("Blob", 5f).AddComponent<Blob>();
		Zone("GreenBlob", -5f, 3f).AddComponent<W2_GreenBlobCollider>();
		Zone("Hole", -5f).AddComponent<W2_GreenBlobHole>();
		Started();
		// x -6.4 is within the 3-wide green blob's span around -5 but outside the 1-wide hole's.
		MoveTo(-6.4f);
		MoveTo(5f);
		MoveTo(10f);
		// The green blob's glue lasts after the mouse leaves for x 10; only the hole frees it, and
		// re-entering glues again.
		AssertGlued(true);
		MoveTo(-5f);
		AssertGlued(false);
		MoveTo(-6.4f);
		AssertGlued(true);
	}

	[Fact]
	public void TheSlidingBlobStopsWhilePaused()
	{
		Level();
		GameObject slider = new GameObject("BigSlider");
		slider.AddComponent<W2_GreenBlob>();
		slider.transform.position = new Vector3(-1f, 0f, 0f);
		Started();
		// Started's 1.1 seconds at 1.3 per second move the slider from -1 to 0.43.
		Assert.Equal(-1f + 1.3f * 1.1f, slider.transform.position.x, 3);
		Press(Scene.OnHud("HUDPauseButton"));
		float x = slider.transform.position.x;
		Host.Run(1f);
		// Paused, it does not move at all in a second.
		Assert.Equal(x, slider.transform.position.x);
		Press(Scene.OnHud("HUDPauseButton"));
		Host.Run(1f);
		Assert.True(slider.transform.position.x >= 1f);
		Assert.True(slider.transform.position.x < 1.03f);
	}

	[Fact]
	public void AGroundBumperKicksTheMouseUp()
	{
		Level();
		GameObject bumper = Scene.Prop("W1", new Vector3(5f, 0.38f, 0f), Vector3.one);
		bumper.AddComponent<AudioSource>();
		bumper.AddComponent<W1_Bumper>();
		Started();
		MoveTo(5f);
		Assert.Equal(30f / 1.8f, Micy.velocity.y, 3);
		Assert.True(bumper.audio.isPlaying);
	}

	static GameObject Bumper<T>(float x, string clip) where T : Component, new()
	{
		GameObject body = new GameObject("BumperBody");
		// The parent's clip is given a length of 0.5, and the child is tilted -30 degrees about x
		// and turned 90 about y, which sets the launch angle below.
		body.AddComponent<Animation>()[clip].length = 0.5f;
		GameObject bumper = Zone("Bumper", x);
		bumper.transform.parent = body.transform;
		bumper.transform.rotation = Quaternion.Euler(-30f, 90f, 0f);
		bumper.AddComponent<AudioSource>();
		bumper.AddComponent<T>();
		return bumper;
	}

	[Fact]
	public void BumpersLaunchAlongTheirFlatForwardOncePerBounce()
	{
		Level();
		Bumper<W2_Bumper>(5f, "Bounce").GetComponent<W2_Bumper>().coeffForce = 10f;
		GameObject big = Bumper<W2_BumperBig>(-5f, "BounceBig");
		big.GetComponent<W2_BumperBig>().coeffForce = 10f;
		GameObject boulder = Zone("Boulder", -8f);
		boulder.tag = "BumpingAble";
		boulder.AddComponent<Rigidbody>();
		Started();
		Micy.angularVelocity = new Vector3(0f, 0f, 9f);
		MoveTo(5f);
		// With coeffForce 10 the launch is 10 at 30 degrees, (8.66, 5), and the spin of 9 drops to
		// a third.
		Assert.Equal(8.66f, Micy.velocity.x, 2);
		Assert.Equal(5f, Micy.velocity.y, 2);
		Assert.Equal(3f, Micy.angularVelocity.z, 3);
		// Coming straight back at rest gets no second launch.
		MoveTo(10f);
		Micy.velocity = Vector3.zero;
		MoveTo(5f);
		Assert.Equal(Vector3.zero, Micy.velocity);

		MoveTo(-5f);
		Assert.True(big.transform.parent.animation.IsPlaying("BounceBig"));
		// A body tagged BumpingAble is launched the same way by the big bumper.
		boulder.transform.position = big.transform.position;
		Host.Step();
		Assert.Equal(8.66f, boulder.rigidbody.velocity.x, 2);
	}

	[Fact]
	public void WindPushesAlongItsUpAndLiftsAFallingMouse()
	{
		Level();
		GameObject wind = Zone("Wind", 5f);
		wind.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
		Wind script = wind.AddComponent<Wind>();
		script.WindSpeed = 9f;
		script.WindSpeedHard = 18f;
		Started();
		MoveTo(5f);
		Micy.velocity = Vector3.zero;
		Host.Step();
		// The wind's up, turned -90 about z, points along +x; one 0.02 step adds 9 × 0.02 / 1.8 =
		// 0.1 there.
		Assert.Equal(9f * 0.02f / 1.8f, Micy.velocity.x, 4);
		Assert.Equal(0f, Micy.velocity.y, 4);
		Micy.velocity = new Vector3(0f, -1f, 0f);
		Host.Step();
		// A falling mouse gets the hard speed instead: -1 + 18 × 0.02 / 1.8 = -0.8.
		Assert.Equal(-1f + 18f * 0.02f / 1.8f, Micy.velocity.y, 4);
	}

	[Fact]
	public void TheBoulderGeneratorKeepsItsSlotsFilled()
	{
		Level();
		GameObject prefab = Host.Prefab("Boulder");
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Collider>();
		BoulderGenerator generator = new GameObject("Generator").AddComponent<BoulderGenerator>();
		generator.prefab = prefab;
		generator.boulderInstances = new GameObject[2];
		generator.InsPosY = 20;
		generator.altitudeKill = -10;
		generator.Force1 = 0;
		generator.Force2 = -5;
		// One step fills both slots; the first boulder starts at 20, and one step at Force2 -5
		// brings it to 19.9.
		Host.Step();
		GameObject first = generator.boulderInstances[0];
		Assert.NotNull(generator.boulderInstances[1]);
		Assert.Equal(20f - 5f * 0.02f, first.transform.position.y, 3);
		// Below altitudeKill -10 the boulder is destroyed on the next step, and the step after
		// refills its slot at 20.
		first.transform.position = new Vector3(0f, -11f, 0f);
		Host.Step();
		Assert.True(first == null);
		Host.Step();
		Assert.Equal(20f, generator.boulderInstances[0].transform.position.y, 0);
	}

	[Fact]
	public void Limit3DSpeedCapsTheSpeedOfMovingBodies()
	{
		Host.Step();
		GameObject body = new GameObject("Body");
		body.AddComponent<Rigidbody>().velocity = new Vector3(16f, 12f, 0f);
		body.AddComponent<Limit3DSpeed>();
		Host.Step();
		// The velocity of length 20 is scaled to 15 without changing its direction, giving (12, 9,
		// 0).
		Assert.Equal(new Vector3(12f, 9f, 0f), body.rigidbody.velocity);
		body.rigidbody.isKinematic = true;
		body.rigidbody.velocity = new Vector3(16f, 12f, 0f);
		Host.Step();
		Assert.Equal(20f, body.rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void TheBackdropCrossFadesPastEachBoundary()
	{
		for (int i = 1; i <= 3; i++) {
			GameObject sprite = new GameObject("Sprite" + i);
			sprite.AddComponent<tk2dSprite>();
			sprite.AddComponent<tk2dTransparent>();
		}
		GameObject backdrop = new GameObject("Backdrop");
		backdrop.transform.position = new Vector3(20f, 0f, 0f);
		backdrop.AddComponent<Animation>();
		backdrop.AddComponent<BackgroundSwitch>();
		Host.Step();
		Assert.Equal(0f, Find("Sprite1").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(1f, Find("Sprite2").GetComponent<tk2dSprite>().color.a);
		backdrop.transform.position = new Vector3(15f, 0f, 0f);
		Host.Step();
		Assert.False(backdrop.animation.isPlaying);
		// Moving to 15 starts no fade; 14.3 starts Back2To1, and going back to 18.5 starts
		// Back1To2.
		backdrop.transform.position = new Vector3(14.3f, 0f, 0f);
		Host.Step();
		Assert.True(backdrop.animation.IsPlaying("Back2To1"));
		backdrop.transform.position = new Vector3(18.5f, 0f, 0f);
		Host.Step();
		Assert.True(backdrop.animation.IsPlaying("Back1To2"));
	}

	[Fact]
	public void ClockNeedlesTurnAndMoversMove()
	{
		ClockNeedles needles = new GameObject("Needles").AddComponent<ClockNeedles>();
		Translate mover = new GameObject("Mover").AddComponent<Translate>();
		mover.velocity = new Vector3(1f, 0f, 0f);
		Host.Run(1f);
		Assert.Equal(1f, mover.transform.position.x, 3);
		// For a turn about z alone, 2·asin(rotation.z) is the angle; after a second it is expected
		// at 30 degrees.
		Assert.Equal(30f, 2f * Mathf.Rad2Deg * (float)System.Math.Asin(needles.transform.rotation.z), 1);
		mover.enabled = false;
		Host.Run(1f);
		Assert.Equal(1f, mover.transform.position.x, 3);
	}
}
