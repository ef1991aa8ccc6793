/*
 * Checks the level start. The first step snaps the mouse to y 0.38, plays begin, holds it
 * kinematic and hides the arrows and pause button, and presses draw no stroke. After 1 s
 * everything is released, and a new touch draws a Trait.
 */
using UnityEngine;
using Xunit;

public class LevelStartTests : Play
{
	[Fact]
	public void TheMouseIsSnappedHeldDuringTheStartClipThenReleased()
	{
		Level();
		GameObject pauseButton = GameObject.FindWithTag("PauseButton");
		Host.Step();
		Assert.Equal(0.38f, Micy.transform.position.y, 3);
		Assert.Equal("begin", Micy.audio.lastOneShot.name);
		Assert.True(Micy.isKinematic);
		Assert.False(Find("HUDDirectionLeft").renderer.enabled);
		Assert.False(pauseButton.active);
		Cheeses.AddCheese();
		Press(Scene.OnScreen(new Vector3(3f, 3f, 0f)));
		Assert.Null(GameObject.FindWithTag("Trait"));

		Host.Run(1f);
		Assert.False(Micy.isKinematic);
		Assert.True(Find("HUDDirectionRight").renderer.enabled);
		Assert.True(pauseButton.active);
		Assert.Equal(0.38f, Camera.main.transform.position.y, 4);
		Scene.Touch(0, Scene.OnScreen(new Vector3(3f, 3f, 0f)), TouchPhase.Began);
		Host.Step();
		Assert.NotNull(GameObject.FindWithTag("Trait"));
	}
}
