/*
 * Touch-control tests on a built level: HUD arrows held on screen, tilt read from
 * Input.acceleration, and strokes dragged from the mouse that spend a cheese to launch it. Each
 * test builds the level with Level(), calls Started() before any input, then drives touches and
 * Host steps. It then reads Micy's rigidbody, the HUD sprites and the stroke's LineRenderer.
 */
using UnityEngine;
using Xunit;

public class ControlTests : Play
{
	[Fact]
	public void HoldingAnArrowRollsTheMouseAndLightsTheArrow()
	{
		Level();
		Started();
		tk2dSprite right = Find("HUDDirectionRight").GetComponent<tk2dSprite>();
		// The arrow sprite shows picture 1 while held and 0 once lifted; after Hold(..., 10) the
		// test expects an x velocity of exactly 20, with the camera already past x 1.
		Hold(Scene.OnHud("HUDDirectionRight"), 10);
		Assert.Equal(1, right.spriteId);
		Lift(Scene.OnHud("HUDDirectionRight"));
		Assert.Equal(0, right.spriteId);
		Assert.Equal(20f, Micy.velocity.x, 3);
		Assert.True(Camera.main.transform.position.x > 1f);

		// Velocity is zeroed so the left arrow's -20 is measured from rest and mirrors the right
		// arrow's 20.
		Micy.velocity = Vector3.zero;
		Hold(Scene.OnHud("HUDDirectionLeft"), 10);
		Assert.Equal(1, Find("HUDDirectionLeft").GetComponent<tk2dSprite>().spriteId);
		Lift(Scene.OnHud("HUDDirectionLeft"));
		Assert.Equal(-20f, Micy.velocity.x, 3);
	}

	[Fact]
	public void TheArrowPushesHardOnTheGroundAndWeaklyInTheAir()
	{
		Level();
		Started();
		// One hold on the ground gives 12. The mouse is then lifted to y 3, touches are cleared
		// and one step runs, so the next hold pushes in the air, where the expected 300 × 0.02 ×
		// 0.02 / 1.8 ≈ 0.00667 is far weaker.
		Hold(Scene.OnHud("HUDDirectionRight"), 1);
		Assert.Equal(12f, Micy.velocity.x, 3);
		Input.touches = new Touch[0];
		Micy.velocity = Vector3.zero;
		Micy.transform.position = new Vector3(0f, 3f, 0f);
		Host.Step();
		Hold(Scene.OnHud("HUDDirectionRight"), 1);
		Assert.Equal(300f * 0.02f * 0.02f / 1.8f, Micy.velocity.x, 4);
	}

	[Fact]
	public void InTiltModeTheArrowsAreGone()
	{
		// The gyroscope pref is set before Level() so the level is built in tilt mode, and one
		// step must remove both arrows and the controls panel.
		PlayerPrefs.SetInt("gyroscope", 1);
		Level();
		Host.Step();
		Assert.Null(Find("HUDDirectionLeft"));
		Assert.Null(Find("HUDDirectionRight"));
		Assert.Null(Find("HUDControls"));
	}

	[Fact]
	public void TiltingLeftMirrorsTiltingRightPastTheDeadZone()
	{
		PlayerPrefs.SetInt("gyroscope", 1);
		Level();
		Started();
		// A y tilt of -0.2 drives right: the expected 3 × 600 × 0.02 × 0.4 = 14.4 after 0.06 s,
		// and the opposite tilt must give exactly -14.4.
		Input.acceleration = new Vector3(0f, -0.2f, 0f);
		Host.Run(0.06f);
		float right = Micy.velocity.x;
		Assert.Equal(3 * 600f * 0.02f * 0.4f, right, 3);
		Micy.velocity = Vector3.zero;
		Input.acceleration = new Vector3(0f, 0.2f, 0f);
		Host.Run(0.06f);
		Assert.Equal(-right, Micy.velocity.x, 3);

		// A tilt of 0.09 lies inside the dead zone: the test expects drag 3 and the -1 velocity
		// left unpushed.
		Micy.velocity = new Vector3(-1f, 0f, 0f);
		Input.acceleration = new Vector3(0f, 0.09f, 0f);
		Host.Step();
		Assert.Equal(3f, Micy.drag);
		Assert.Equal(-1f, Micy.velocity.x, 3);
	}

	[Fact]
	public void AStrokeLaunchesTheMouseAlongItsLineForACheese()
	{
		Level();
		Started();
		// A stroke needs a cheese in stock. Dragging to x 10 draws the line from the mouse's
		// position, but its end is expected at x 3.5, y 0.38. Releasing launches at 2.58 × 3.5 =
		// 9.03, spends the cheese, plays a jump sound and clip 4, and removes the Trait line.
		Cheeses.AddCheese();
		LineRenderer line = Drag(new Vector3(10f, 0.38f, 0f));
		Assert.Equal(Micy.transform.position, line.positions[0]);
		Assert.Equal(3.5f, line.positions[1].x, 3);
		Assert.Equal(0.38f, line.positions[1].y, 3);
		Release(new Vector3(0f, 4f, 0f));
		Assert.Equal(2.58f * 3.5f, Micy.velocity.x, 3);
		Assert.Equal(0, Cheeses.howManyCheeses());
		Assert.StartsWith("jump", Micy.audio.lastOneShot.name);
		Assert.Equal(4, Find("MicySprite").GetComponent<tk2dAnimatedSprite>().clipId);
		Assert.Null(GameObject.FindWithTag("Trait"));
	}

	[Fact]
	public void AStrokeWithTheMotionKeepsAQuarterOfItAndOneAgainstItReplacesIt()
	{
		Level();
		Started();
		Cheeses.AddCheese();
		// Moving at 8 along x and stroking the same way keeps 8 / 4 = 2 and adds 2.58 times the
		// stroke. The second stroke points back along (-2, 1), so the 8 is dropped and x velocity
		// is only 2.58 times the stroke's x.
		Micy.velocity = new Vector3(8f, 0f, 0f);
		LineRenderer line = Drag(new Vector3(20f, 1.38f, 0f));
		Vector3 trait = line.positions[1] - line.positions[0];
		Release(new Vector3(0f, 4f, 0f));
		Assert.Equal(8f / 4f + 2.58f * trait.x, Micy.velocity.x, 3);
		Assert.Equal(2.58f * trait.y, Micy.velocity.y, 3);

		Cheeses.AddCheese();
		Micy.velocity = new Vector3(8f, 0f, 0f);
		line = Drag(Micy.transform.position + new Vector3(-2f, 1f, 0f));
		trait = line.positions[1] - line.positions[0];
		Release(new Vector3(0f, 4f, 0f));
		Assert.Equal(2.58f * trait.x, Micy.velocity.x, 3);
	}

	[Fact]
	public void AStrokeIsCancelledOverTheMouseOrByASecondFingerAndNeedsACheese()
	{
		Level();
		Started();
		// With no cheese Drag returns null. Releasing over the mouse's own position cancels the
		// stroke: no Trait, the cheese kept, velocity still zero. A second finger touching down
		// also cancels, after which a fresh Drag with 3 as its extra argument is accepted.
		Assert.Null(Drag(new Vector3(3f, 2f, 0f)));
		Release(new Vector3(3f, 2f, 0f));

		Cheeses.AddCheese();
		Assert.NotNull(Drag(new Vector3(3f, 2f, 0f)));
		Release(Micy.transform.position);
		Assert.Null(GameObject.FindWithTag("Trait"));
		Assert.Equal(1, Cheeses.howManyCheeses());
		Assert.Equal(Vector3.zero, Micy.velocity);

		Assert.NotNull(Drag(new Vector3(3f, 2f, 0f)));
		Scene.Touch(2, Scene.OnScreen(new Vector3(-3f, 2f, 0f)), TouchPhase.Began);
		Host.Step();
		Assert.Null(GameObject.FindWithTag("Trait"));
		Assert.NotNull(Drag(new Vector3(3f, 2f, 0f), 3));
	}
}
