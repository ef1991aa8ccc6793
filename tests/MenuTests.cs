/*
 * Menu tests: the logo screen, the title screen's buttons and the PlayerPrefs keys they write.
 * Title() loads TitleScreen, builds both cameras, the manager and each tagged button, then steps
 * once before any click. ClickOn clicks at the on-screen point of a named object.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static MusicManager Music { get { return Find("MusicManager").GetComponent<MusicManager>(); } }

	/// <summary>
	/// Creates a prop whose tag equals its name, which is how Title's buttons are looked up.
	/// </summary>
	static GameObject Tagged(string tag, Vector3 position)
	{
		GameObject g = Scene.Prop(tag, position, Vector3.one);
		g.tag = tag;
		return g;
	}

	/// <summary>
	/// The title screen's objects, the camera at z -10.
	/// </summary>
	static void Title()
	{
		Application.LoadLevel("TitleScreen");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		GameObject hudCamera = new GameObject("HUD Camera");
		hudCamera.tag = "HUDCamera";
		hudCamera.AddComponent<Camera>();
		Scene.Manager();
		GameObject gyroscope = Tagged("Gyroscope", Vector3.zero);
		gyroscope.AddComponent<tk2dSprite>();
		GyroscopeButton button = gyroscope.AddComponent<GyroscopeButton>();
		// These picture numbers are what the gyroscope test reads back: 2 for arrows, 3 for hidden
		// arrows, 1 for tilt.
		button.spriteID_ON = 1;
		button.spriteID_OFF = 2;
		button.spriteID_OFF2 = 3;
		GameObject bin = Tagged("NewGame", Vector3.zero);
		bin.name = "EraseButton";
		bin.AddComponent<Animation>();
		bin.AddComponent<EraseButton>();
		new GameObject("InkEraseParticles").AddComponent<ParticleSystem>();
		Tagged("Continue", new Vector3(0f, 2f, 0f));
		Tagged("Unlock", new Vector3(2f, 2f, 0f));
		Tagged("EraseDEBUG", new Vector3(-2f, 2f, 0f));
		GameObject total = new GameObject("TotalCheesesCounter");
		total.AddComponent<TextMesh>();
		total.AddComponent<TotalCheesesCounter>();
		new GameObject("Title").AddComponent<TitlePositionning>();
		new GameObject("Input").AddComponent<TouchScreenTitle>();
		Host.Step();
	}

	static void ClickOn(string name)
	{
		Click(Scene.OnScreen(Find(name).transform.position));
	}

	[Fact]
	public void TheLogoFadesToBlackOnATapThenLoadsTheTitle()
	{
		// A tap starts the fade. At 0.98 s the black overlay is about half opaque and a second tap
		// changes nothing. After another second it is opaque black and TitleScreen is loaded.
		Scene.Manager();
		new GameObject("Logo").AddComponent<InputLogo>();
		Host.Step();
		Click(Vector3.zero);
		Host.Run(0.98f);
		Assert.Equal(0.5f, GUI.color.a, 1);
		Click(Vector3.zero);
		Assert.Equal(0.5f, GUI.color.a, 1);
		Host.Run(1f);
		Assert.Equal(1f, GUI.color.a, 3);
		Assert.Equal(0f, GUI.color.r);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void TheGyroscopeButtonCyclesTheControlModes()
	{
		// Level1-3u is set so the button is shown, as the next test checks. Clicks cycle arrows
		// (2), then hidden arrows (3, arrowshidden 1), then tilt (1, gyroscope 1), then back to
		// arrows with both keys 0.
		PlayerPrefs.SetInt("Level1-3u", 1);
		Title();
		tk2dSprite sprite = GameObject.FindWithTag("Gyroscope").GetComponent<tk2dSprite>();
		Assert.Equal(2, sprite.spriteId);
		ClickOn("Gyroscope");
		Assert.Equal(1, PlayerPrefs.GetInt("arrowshidden"));
		Assert.Equal(3, sprite.spriteId);
		ClickOn("Gyroscope");
		Assert.Equal(1, PlayerPrefs.GetInt("gyroscope"));
		Assert.Equal(1, sprite.spriteId);
		ClickOn("Gyroscope");
		Assert.Equal(0, PlayerPrefs.GetInt("gyroscope") + PlayerPrefs.GetInt("arrowshidden"));
		Assert.Equal(2, sprite.spriteId);
	}

	[Fact]
	public void TheGyroscopeAndBinButtonsStayHiddenUntilEarned()
	{
		Title();
		// Without progress both buttons sit at z -100; with Level1-3u and Ended set they come to z
		// -6.
		Assert.Equal(-100f, Find("Gyroscope").transform.position.z);
		Assert.Equal(-100f, Find("EraseButton").transform.position.z);
		Host.Reset();
		PlayerPrefs.SetInt("Level1-3u", 1);
		PlayerPrefs.SetInt("Ended", 1);
		Title();
		Assert.Equal(-6f, Find("Gyroscope").transform.position.z, 3);
		Assert.Equal(-6f, Find("EraseButton").transform.position.z, 3);
	}

	[Fact]
	public void ContinueOnAFirstRunSeedsTheMaximaAndGoesToTheTutorial()
	{
		Title();
		// On a first run Continue seeds each level's maximum, for example 4 for Level1-1gc and 7
		// for Level2-6gc. A second click during the fade changes nothing, and the run ends on the
		// Tutorial with music6 playing.
		ClickOn("Continue");
		Assert.Equal(4, PlayerPrefs.GetInt("Level1-1gc"));
		Assert.Equal(7, PlayerPrefs.GetInt("Level2-6gc"));
		Host.Run(1f);
		ClickOn("Continue");
		Assert.Equal(0.5f, GUI.color.a, 1);
		Host.Run(1f);
		Assert.Equal(1f, GUI.color.b);
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Equal("music6", Music.audio.clip.name);
		Assert.True(Music.audio.isPlaying);
	}

	[Fact]
	public void ContinueWithProgressGoesToTheMap()
	{
		PlayerPrefs.SetInt("Level1-1u", 1);
		Title();
		ClickOn("Continue");
		// With Level1-1u already set no maxima are seeded (Level1-1gc stays 0), and music0 plays
		// before Map1 loads.
		Assert.Equal(0, PlayerPrefs.GetInt("Level1-1gc"));
		Assert.Equal("music0", Music.audio.clip.name);
		Host.Run(2f);
		Assert.Equal("Map1", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockOpensEveryLevel()
	{
		Title();
		// Unlock writes keys for all the levels checked here: Level3-12gc 5, Level3-cu 1,
		// ToTheMoonu and Moonu both 1 (sum 2), and Bonusc 100.
		ClickOn("Unlock");
		Host.Run(2f);
		Assert.Equal(5, PlayerPrefs.GetInt("Level3-12gc"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level3-cu"));
		Assert.Equal(2, PlayerPrefs.GetInt("ToTheMoonu") + PlayerPrefs.GetInt("Moonu"));
		Assert.Equal(100, PlayerPrefs.GetInt("Bonusc"));
		Assert.Equal("Map1", Application.loadedLevelName);
	}

	[Fact]
	public void EraseDebugWipesTheSavesAndStays()
	{
		PlayerPrefs.SetInt("Level1-1c", 3);
		PlayerPrefs.SetInt("gyroscope", 1);
		Title();
		// EraseDEBUG clears the saved score and the gyroscope setting, writes checkpoint 1 and
		// re-seeds maxima such as Level3-cgc 4, staying on TitleScreen.
		ClickOn("EraseDEBUG");
		Host.Run(2f);
		Assert.Equal(0, PlayerPrefs.GetInt("Level1-1c") + PlayerPrefs.GetInt("gyroscope"));
		Assert.Equal(1, PlayerPrefs.GetInt("checkpoint"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level3-cgc"));
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void HoldingTheBinToItsEndStartsANewGame()
	{
		PlayerPrefs.SetInt("Ended", 1);
		PlayerPrefs.SetInt("Level1-1u", 1);
		Title();
		GameObject bin = Find("EraseButton");
		ParticleSystem ink = Find("InkEraseParticles").GetComponent<ParticleSystem>();
		// The mouse button is held on the bin, and 0.5 s later the BinErasing clip and the ink
		// particles play. Releasing reverses the clip at speed -3 and stops the ink without
		// erasing anything.
		Input.mousePosition = Scene.OnScreen(bin.transform.position);
		Input.mouseButtonDown = true;
		Host.Run(0.5f);
		Assert.True(bin.animation.IsPlaying("BinErasing"));
		Assert.True(ink.isPlaying);
		Input.mouseButtonUp = true;
		Host.Step();
		Assert.Equal(-3f, bin.animation["BinErasing"].speed);
		Assert.False(ink.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1-1u"));

		// With the bin's scale set to 0.2, the next step wipes the saves, sets checkpoint 1,
		// re-seeds Level1-1gc to 4 and heads for the Tutorial with music6.
		bin.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("Level1-1u") + PlayerPrefs.GetInt("Ended"));
		Assert.Equal(1, PlayerPrefs.GetInt("checkpoint"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level1-1gc"));
		Assert.Equal("music6", Music.audio.clip.name);
		Host.Run(2f);
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void TheTitleShowsTheTotalOfSavedCheeses()
	{
		// 3 + 2 + 3 + 100 = 108: the total adds a level score, a cc key, the GI key and the bonus
		// score.
		PlayerPrefs.SetInt("Level1-1c", 3);
		PlayerPrefs.SetInt("Level2-cc", 2);
		PlayerPrefs.SetInt("GI1", 3);
		PlayerPrefs.SetInt("Bonusc", 100);
		Title();
		Assert.Equal("108", Find("TotalCheesesCounter").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AResolutionOverrideMatchesOnlyItsExactSize()
	{
		// Width and height must both match in order: 1920 × 1200 matches, while the swapped 1200 ×
		// 1920 and 1920 × 1080 don't.
		tk2dCameraResolutionOverride wide = new tk2dCameraResolutionOverride { width = 1920, height = 1200 };
		Assert.True(wide.Match(1920, 1200));
		Assert.False(wide.Match(1200, 1920));
		Assert.False(wide.Match(1920, 1080));
	}
}
