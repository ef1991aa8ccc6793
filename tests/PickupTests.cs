/*
 * Xunit tests that run pickups on the simulated host. Each test builds the Play level, adds a
 * cheese, ink or zone, steps past the Start clip with Started, puts the mouse on the pickup and
 * steps a frame. The assertions then read the Manager's cheese count, the counter texts, textures,
 * sounds and positions, and the Play constructor resets the host between tests.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Play
{
	[Fact]
	public void ACheeseCountsOnceThenVanishes()
	{
		Level();
		// Made before Started, and the test expects it to show the count just as the level's own
		// CheeseCounter does.
		GameObject second = Scene.Counter("Counter2");
		Started();
		// Placed on the mouse itself, so one Step is enough for the pickup to react.
		Cheese cheese = Scene.Cheese(Micy.transform.position);
		Host.Step();
		Assert.Equal(1, Cheeses.howManyCheeses());
		Assert.Equal("1", Find("CheeseCounter").GetComponent<TextMesh>().text);
		Assert.Equal("1", second.GetComponent<TextMesh>().text);
		Assert.False(cheese.renderer.enabled);
		Assert.True(cheese.audio.isPlaying);
		Assert.Equal(4, Find("MicySprite").GetComponent<tk2dAnimatedSprite>().clipId);
		// Leaving and re-entering the same cheese must not raise the count past 1.
		Micy.transform.position = new Vector3(5f, 0.38f, 0f);
		Host.Step();
		Micy.transform.position = cheese.transform.position;
		Host.Step();
		Assert.Equal(1, Cheeses.howManyCheeses());
		Host.Run(2f);
		Assert.Null(Find("Cheese"));
	}

	[Fact]
	public void ARespawnableCheeseGivesOneOnlyWhileNoneIsHeld()
	{
		Level();
		GameObject g = Scene.Prop("Respawnable", new Vector3(5f, 0.38f, 0f), Vector3.one, true);
		g.AddComponent<Renderer>();
		g.AddComponent<AudioSource>();
		CheeseRespawnable respawnable = g.AddComponent<CheeseRespawnable>();
		respawnable.CheeseMaterial = new Texture2D();
		respawnable.greyCheeseMaterial = new Texture2D();
		Started();
		// Touching the respawnable gives a cheese and greys its texture; leaving and re-entering
		// while that cheese is held adds none.
		Micy.transform.position = g.transform.position;
		Host.Step();
		Assert.Equal(1, Cheeses.howManyCheeses());
		Assert.Equal(respawnable.greyCheeseMaterial, g.renderer.material.mainTexture);
		Micy.transform.position = Vector3.zero;
		Host.Step();
		Micy.transform.position = g.transform.position;
		Host.Step();
		Assert.Equal(1, Cheeses.howManyCheeses());

		// Spending the held cheese restores the full texture and plays polp; picking up any other
		// cheese greys it again.
		Cheeses.RemoveCheese();
		Assert.Equal(respawnable.CheeseMaterial, g.renderer.material.mainTexture);
		Assert.Equal("polp", g.audio.lastOneShot.name);
		Cheese cheese = Scene.Cheese(new Vector3(-5f, 0.38f, 0f));
		Host.Step();
		Micy.transform.position = cheese.transform.position;
		Host.Step();
		Assert.Equal(respawnable.greyCheeseMaterial, g.renderer.material.mainTexture);
	}

	[Fact]
	public void ABlueCheeseTeleportsTheMouseAndTheCamera()
	{
		Level();
		Started();
		GameObject blue = Scene.Prop("Blue", new Vector3(3f, 0.38f, 0f), Vector3.one, true);
		blue.AddComponent<CheeseBlue>().positionTeleport = new Vector3(40f, 5f, 0f);
		Micy.velocity = new Vector3(5f, 0f, 0f);
		Micy.angularVelocity = new Vector3(0f, 0f, 5f);
		Host.Run(0.6f);
		Assert.Equal(new Vector3(40f, 5f, 0f), Micy.transform.position);
		Assert.Equal(Vector3.zero, Micy.velocity);
		Assert.Equal(Vector3.zero, Micy.angularVelocity);
		Assert.Equal(40f, Camera.main.transform.position.x, 3);
		Assert.Equal(-10f, Camera.main.transform.position.z);
		// A line must still start near the new position, and releasing it leaves the count at 1.
		Cheeses.AddCheese();
		Assert.NotNull(Drag(new Vector3(43f, 7f, 0f)));
		Release(Micy.transform.position);
		Assert.Equal(1, Cheeses.howManyCheeses());
	}

	[Fact]
	public void ADeadZoneSendsTheMouseBackForACheese()
	{
		Level();
		Scene.Prop("DeadZone", new Vector3(5f, 0.38f, 0f), Vector3.one, true).AddComponent<DeadZone>();
		Started();
		Cheeses.AddCheese();
		Cheeses.AddCheese();
		// Starts a line so the test can check that dying removes it.
		Scene.Touch(1, Scene.OnScreen(new Vector3(-3f, 3f, 0f)), TouchPhase.Began);
		Host.Step();
		Input.touches = new Touch[0];
		Micy.velocity = new Vector3(5f, 0f, 0f);
		Micy.transform.position = new Vector3(5f, 0.38f, 0f);
		Host.Step();
		// The zone puts the mouse back at x 0 at rest, costs one of the two cheeses, plays death
		// and removes the line; a new touch then draws again.
		Assert.Equal(new Vector3(0f, 0.38f, 0f), Micy.transform.position);
		Assert.Equal(Vector3.zero, Micy.velocity);
		Assert.Equal(1, Cheeses.howManyCheeses());
		Assert.Equal("death", Micy.audio.lastOneShot.name);
		Assert.Null(GameObject.FindWithTag("Trait"));
		Scene.Touch(1, Scene.OnScreen(new Vector3(-3f, 3f, 0f)), TouchPhase.Began);
		Host.Step();
		Assert.NotNull(GameObject.FindWithTag("Trait"));

		// With no cheese left, the zone must not take the count below 0.
		Cheeses.RemoveCheese();
		Micy.transform.position = new Vector3(5f, 0.38f, 0f);
		Host.Step();
		Assert.Equal(0, Cheeses.howManyCheeses());
	}

	[Fact]
	public void AGoldInkIsSavedAndShrinksAway()
	{
		Level();
		GameObject gold = Scene.Prop("GoldInk", new Vector3(3f, 0.38f, 0f), Vector3.one, true);
		gold.AddComponent<AudioSource>();
		GoldInk ink = gold.AddComponent<GoldInk>();
		// The test expects this number to appear in the PlayerPrefs key GI2.
		ink.GoldInkNumber = 2;
		ink.emetteurParticules = new GameObject("GoldParticles").AddComponent<ParticleSystem>();
		ink.emetteurParticules.Play();
		Started();
		Micy.transform.position = gold.transform.position;
		Host.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("GI2"));
		Assert.False(ink.emetteurParticules.isPlaying);
		Assert.False(gold.collider.enabled);
		Assert.Equal("goldTint", gold.audio.lastOneShot.name);
		Host.Run(1f);
		// Fifty shrink steps of 0.0005 over the second take the x scale from 1 to 0.975.
		Assert.Equal(1f - 50 * 0.0005f, gold.transform.localScale.x, 4);
	}
}
