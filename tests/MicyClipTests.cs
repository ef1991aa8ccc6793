/*
 * Checks the clip the mouse's sprite plays, read from clipId. It is 1 at rest, and 3 with the
 * bored sound after about ten still seconds. A sudden stop from 5 gives 2 with a collide sound,
 * but not from 4. tk2dAnimatedSprite clips last 1 s, so 1.02 s later it is back to 1. Spinning at
 * 16 gives 6, but 14 does not.
 */
using UnityEngine;
using Xunit;

public class MicyClipTests : Play
{
	static int Clip { get { return Find("MicySprite").GetComponent<tk2dAnimatedSprite>().clipId; } }

	[Fact]
	public void TheMouseGetsBoredAfterTenStillSeconds()
	{
		Level();
		Started();
		Assert.Equal(1, Clip);
		Host.Run(9.8f);
		Assert.Equal(1, Clip);
		Host.Run(0.3f);
		Assert.Equal(3, Clip);
		Assert.Equal("bored", Micy.audio.lastOneShot.name);
		Micy.velocity = new Vector3(1f, 0f, 0f);
		Host.Step();
		Assert.Equal(1, Clip);
	}

	[Fact]
	public void ASuddenStopPlaysCollideThenStandBy()
	{
		Level();
		Started();
		Micy.velocity = new Vector3(4f, 0f, 0f);
		Host.Step();
		Micy.velocity = Vector3.zero;
		Host.Step();
		Assert.Equal(1, Clip);
		Micy.velocity = new Vector3(5f, 0f, 0f);
		Host.Step();
		Micy.velocity = Vector3.zero;
		Host.Step();
		Assert.Equal(2, Clip);
		Assert.StartsWith("collide", Micy.audio.lastOneShot.name);
		Host.Run(1.02f);
		Assert.Equal(1, Clip);
	}

	[Fact]
	public void FastSpinningPlaysSpeedUntilItSlows()
	{
		Level();
		Started();
		Micy.angularVelocity = new Vector3(0f, 0f, -16f);
		Host.Run(2f);
		Assert.Equal(6, Clip);
		Micy.angularVelocity = new Vector3(0f, 0f, 14f);
		Host.Step();
		Assert.Equal(1, Clip);
	}
}
