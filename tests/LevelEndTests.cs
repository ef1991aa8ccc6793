/*
 * Level-end tests: an Exit trigger at (5, 1) is placed, the mouse is moved onto it, and the test
 * checks PlayerPrefs for unlocks and best scores and the score screen over time. The tutorial's
 * ExitTuto leads to the map instead.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : Play
{
	/// <summary>
	/// Builds the exit trigger at (5, 1); isBonus selects the bonus route tested below.
	/// </summary>
	static GameObject Exit(bool isBonus = false)
	{
		GameObject exit = Scene.Prop("Exit", new Vector3(5f, 1f, 0f), Vector3.one, true);
		exit.AddComponent<Exit>().isBonus = isBonus;
		return exit;
	}

	[Fact]
	public void TheExitDrawsTheMouseInUnlocksTheNextLevelAndCountsTheScore()
	{
		Level();
		Exit();
		Started();
		for (int i = 0; i < 3; i++) Cheeses.AddCheese();
		// At (4.5, 0.7) the mouse is inside the trigger, which starts clip 5. During the next 0.5
		// s it shrinks below a third of 0.8 and is drawn to within 0.05 of x 5. The unlock is only
		// written after a further 0.5 s.
		Micy.transform.position = new Vector3(4.5f, 0.7f, 0f);
		Host.Step();
		Assert.Equal(5, Find("MicySprite").GetComponent<tk2dAnimatedSprite>().clipId);
		Host.Run(0.5f);
		Assert.True(Micy.transform.localScale.x < 0.8f / 3f);
		Assert.True(5f - Micy.transform.position.x < 0.05f);
		Assert.Equal(0, PlayerPrefs.GetInt("Level1-2u"));
		Host.Run(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1-2u"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1-1c"));
		Assert.Null(GameObject.FindWithTag("PauseButton"));
		Assert.True(Find("HUDPause").animation.IsPlaying("HUDPauseIN"));
		Assert.Equal(2, Find("HUDExit").GetComponent<tk2dSprite>().spriteId);
		// Ink marks appear one by one: none at once, one after 0.7 s along with a Splash, and
		// three after 1.4 s more, while four ScoreInkIndividual objects exist.
		Assert.Equal(0, Scene.InksCounted());
		Host.Run(0.7f);
		Assert.Equal(1, Scene.InksCounted());
		Assert.NotNull(Find("Splash(Clone)"));
		Host.Run(1.4f);
		Assert.Equal(3, Scene.InksCounted());
		Assert.Equal(4, Object.FindObjectsOfType(typeof(ScoreInkIndividual)).Length);
	}

	[Fact]
	public void TheBestScoreIsCappedAtTheMaximumAndNeverLowered()
	{
		Level();
		Exit();
		Started();
		// Seven cheeses still save only 4; after Host.Reset() a stored 3 must survive a run that
		// ends with a single cheese.
		for (int i = 0; i < 7; i++) Cheeses.AddCheese();
		Micy.transform.position = new Vector3(4.5f, 0.7f, 0f);
		Host.Run(1.1f);
		Assert.Equal(4, PlayerPrefs.GetInt("Level1-1c"));

		Host.Reset();
		PlayerPrefs.SetInt("Level1-1c", 3);
		Level();
		Exit();
		Started();
		Cheeses.AddCheese();
		Micy.transform.position = new Vector3(4.5f, 0.7f, 0f);
		Host.Run(1.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1-1c"));
	}

	[Fact]
	public void ABonusExitUnlocksTheBonusLevelAndSavesNoScore()
	{
		Level();
		Exit(true);
		Started();
		Cheeses.AddCheese();
		Micy.transform.position = new Vector3(4.5f, 0.7f, 0f);
		Host.Run(1.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1-1bu"));
		// A sum of 0 shows that neither the next level's unlock nor a score was saved.
		Assert.Equal(0, PlayerPrefs.GetInt("Level1-2u") + PlayerPrefs.GetInt("Level1-1c"));
	}

	[Fact]
	public void TheTutorialExitUnlocksTheFirstLevelAndGoesToTheMap()
	{
		Level("Tutorial");
		// ExitTuto sits at the mouse's start height; one step unlocks Level1-1 and switches to
		// music0, and 2 s later Map1 is loaded.
		Scene.Prop("ExitTuto", new Vector3(5f, 0.38f, 0f), Vector3.one, true).AddComponent<ExitTuto>();
		Started();
		Micy.transform.position = new Vector3(5f, 0.38f, 0f);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Level1-1u"));
		Assert.Equal("music0", Find("MusicManager").audio.clip.name);
		Host.Run(2f);
		Assert.Equal("Map1", Application.loadedLevelName);
	}
}
