/*
 * Pause tests on a level: the HUD pause button freezes physics, clips, scripts and music, and the
 * pause menu offers restart and exit. PauseMenu() also sends ShowPause, so the menu buttons
 * respond without waiting for HUDPauseIN. AssertOverlay reads the fade overlay's whiteness and
 * alpha from GUI.color.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
	static AudioSource Music { get { return Find("MusicManager").audio; } }

	static void PressPause()
	{
		Press(Scene.OnHud("HUDPauseButton"));
	}

	[Fact]
	public void ThePauseButtonStopsEverythingAndASecondPressResumesIt()
	{
		Level();
		GameObject body = Scene.Prop("Crate", new Vector3(10f, 5f, 0f), Vector3.one);
		body.AddComponent<Rigidbody>().velocity = new Vector3(0f, 2f, 0f);
		body.AddComponent<RigidbodyPause>();
		GameObject clip = new GameObject("Clip");
		clip.AddComponent<Animation>().Play("Swing");
		clip.AddComponent<AnimationPause>();
		ClockNeedles needles = new GameObject("Needles").AddComponent<ClockNeedles>();
		Translate mover = new GameObject("Mover").AddComponent<Translate>();
		Started();
		Find("MusicManager").GetComponent<MusicManager>().ChangeMusic(1);
		Cheeses.AddCheese();
		// A touch begun before the pause starts a stroke, and pausing must remove its Trait.
		Scene.Touch(1, Scene.OnScreen(new Vector3(3f, 3f, 0f)), TouchPhase.Began);
		Host.Step();
		// Velocities are set just before pausing so that resuming can be shown to restore them
		// exactly: (3, 1) for the mouse and (0, 2) for the crate. The clip's speed goes from 0
		// back to 1.
		Micy.velocity = new Vector3(3f, 1f, 0f);
		Scene.Touch(0, Scene.OnHud("HUDPauseButton"), TouchPhase.Began);
		Host.Step();
		Input.touches = new Touch[0];
		Assert.True(Micy.isKinematic);
		Assert.True(body.rigidbody.isKinematic);
		Assert.Equal(0f, clip.animation["Swing"].speed);
		Assert.False(needles.enabled || mover.enabled);
		Assert.False(Music.isPlaying);
		Assert.True(Find("HUDPause").animation.IsPlaying("HUDPauseIN"));
		Assert.Null(GameObject.FindWithTag("Trait"));
		// While paused, a second of steps must leave the mouse where it was.
		Vector3 position = Micy.transform.position;
		Host.Run(1f);
		Assert.Equal(position, Micy.transform.position);

		PressPause();
		Assert.False(Micy.isKinematic || body.rigidbody.isKinematic);
		Assert.Equal(new Vector3(3f, 1f, 0f), Micy.velocity);
		Assert.Equal(new Vector3(0f, 2f, 0f), body.rigidbody.velocity);
		Assert.Equal(1f, clip.animation["Swing"].speed);
		Assert.True(needles.enabled && mover.enabled);
		Assert.True(Music.isPlaying);
		Assert.True(Find("HUDPause").animation.IsPlaying("HUDPauseOUT"));
		Assert.NotNull(Drag(new Vector3(3f, 3f, 0f)));
	}

	[Fact]
	public void TheTimerLeavesThePauseOut()
	{
		Level();
		Started();
		PressPause();
		// The two seconds spent paused must not reach the timer, which still reads 00:02 after the
		// resume.
		Host.Run(2f);
		PressPause();
		Host.Run(1f);
		Assert.StartsWith("00:02:", Find("Timer").GetComponent<TextMesh>().text);
	}

	static void AssertOverlay(float white, float alpha)
	{
		Assert.Equal(white, GUI.color.r, 2);
		Assert.Equal(alpha, GUI.color.a, 2);
	}

	/// <summary>
	/// Pauses, and shows the menu as the end of HUDPauseIN would.
	/// </summary>
	static void PauseMenu()
	{
		PressPause();
		Find("HUDPause").SendMessage("ShowPause");
	}

	[Fact]
	public void RestartFadesToWhiteAndReloadsTheLevelOnce()
	{
		Level();
		Started();
		PauseMenu();
		AudioSource music = Music;
		// Restart lights its sprite and keeps the music playing, and an Exit press after it is
		// ignored. The white fade is at 0.48 after 0.18 s and full by 0.48 s. Level1-1 is reloaded
		// once, with no player left and no music clip.
		Press(Scene.OnHud("HUDRestart"));
		Assert.True(music.isPlaying);
		Assert.Equal(1, Find("HUDRestart").GetComponent<tk2dSprite>().spriteId);
		Press(Scene.OnHud("HUDExit"));
		Host.Run(0.18f);
		AssertOverlay(1f, 0.48f);
		Host.Run(0.3f);
		AssertOverlay(1f, 1f);
		Assert.Equal("Level1-1", Application.loadedLevelName);
		Assert.Null(Find("Player"));
		Assert.Null(music.clip);
	}

	[Fact]
	public void ExitGoesBackToTheMapOrFromTheTutorialToTheTitle()
	{
		Level();
		Started();
		PauseMenu();
		Press(Scene.OnHud("HUDExit"));
		Assert.Equal("music0", Music.clip.name);
		// Exit from a level plays music0 and fades to white before Map1. From the Tutorial the
		// fade is black, half done at 0.98 s, and TitleScreen loads.
		Host.Run(1.98f);
		AssertOverlay(1f, 1f);
		Assert.Equal("Map1", Application.loadedLevelName);

		Host.Reset();
		Level("Tutorial");
		Started();
		PauseMenu();
		Press(Scene.OnHud("HUDExit"));
		Host.Run(0.98f);
		AssertOverlay(0f, 0.5f);
		Host.Run(1f);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}
}
