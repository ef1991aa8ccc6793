using UnityEngine;

/// <summary>
/// The host's part, as Unity would do it from a scene file: creates a level's objects with their
/// components and inspector values, and feeds the touches.
/// </summary>
public static class Scene
{
	public static GameObject Prop(string name, Vector3 position, Vector3 scale, bool isTrigger = false)
	{
		GameObject prop = new GameObject(name);
		prop.transform.position = position;
		prop.transform.localScale = scale;
		prop.AddComponent<Collider>().isTrigger = isTrigger;
		return prop;
	}

	static GameObject Tagged(string name, string tag)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		return g;
	}

	/// <summary>
	/// A HUD object with its collider, made where the HUD camera looks.
	/// </summary>
	static GameObject Hud(string name, string tag, Transform parent)
	{
		GameObject hud = Prop(name, new Vector3(0f, 100f, 0f), Vector3.one);
		hud.tag = tag;
		hud.transform.parent = parent;
		return hud;
	}

	static GameObject Button(string name, string tag, Transform parent)
	{
		GameObject button = Hud(name, tag, parent);
		button.AddComponent<tk2dSprite>();
		ButtonLight light = button.AddComponent<ButtonLight>();
		light.spriteID_ON = 1;
		light.spriteID2_OFF = 2;
		light.spriteID2_ON = 3;
		return button;
	}

	/// <summary>
	/// The objects of every scene: the overlay on the object tagged Manager, and the music where
	/// none is kept yet, as only the first scene holds it and it stays across level loads.
	/// </summary>
	public static GameObject Manager()
	{
		if (GameObject.Find("MusicManager") == null) {
			GameObject music = new GameObject("MusicManager");
			music.AddComponent<AudioSource>();
			MusicManager musicManager = music.AddComponent<MusicManager>();
			musicManager.musics = new AudioClip[7];
			for (int i = 0; i < 7; i++) musicManager.musics[i] = new AudioClip { name = "music" + i };
		}
		GameObject manager = Tagged("Manager", "Manager");
		manager.AddComponent<SceneManager>();
		return manager;
	}

	/// <summary>
	/// A level's objects, the mouse at (0, 1) and the HUD seen by a camera at y 100; "Moon" gets
	/// MicyRollGameplayMoon in place of MicyRollGameplay. The ground and the props are the
	/// caller's.
	/// </summary>
	public static void Level(string thisLevel, string nextLevel)
	{
		Application.LoadLevel(thisLevel);
		GameObject mainCamera = Tagged("Main Camera", "MainCamera");
		mainCamera.transform.position = new Vector3(0f, 0f, -10f);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraGameplay>();
		GameObject hudCamera = Tagged("HUD Camera", "HUDCamera");
		hudCamera.transform.position = new Vector3(0f, 100f, -10f);
		hudCamera.AddComponent<Camera>();

		GameObject manager = Manager();
		manager.AddComponent<CheeseManager>();
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.ThisLevel = thisLevel;
		gameManager.NextLevel = nextLevel;
		gameManager.NextLevelBonus = thisLevel + "b";
		manager.AddComponent<PauseManager>();
		GameObject trait = Host.Prefab("Trait");
		trait.tag = "Trait";
		trait.AddComponent<LineRenderer>();
		trait.AddComponent<Trait>();
		manager.AddComponent<InputManager>().trait = trait;

		GameObject player = Tagged("Player", "Player");
		player.transform.position = new Vector3(0f, 1f, 0f);
		player.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		if (thisLevel == "Moon") player.AddComponent<MicyRollGameplayMoon>();
		else player.AddComponent<MicyRollGameplay>();
		player.AddComponent<MicyStateMachine>();
		new GameObject("MicySprite").AddComponent<tk2dAnimatedSprite>();

		GameObject hudPause = new GameObject("HUDPause");
		hudPause.transform.position = new Vector3(0f, 100f, -10f);
		hudPause.AddComponent<Animation>();
		hudPause.AddComponent<PauseHUD>();
		Hud("PauseBackground", "BackgroundPauseMenu", hudPause.transform).transform.localScale = new Vector3(20f, 12f, 1f);
		Button("HUDRestart", "RestartButton", hudPause.transform);
		Button("HUDExit", "ExitButton", hudPause.transform);
		GameObject score = new GameObject("ScoreManager");
		score.transform.parent = hudPause.transform;
		score.AddComponent<AudioSource>();
		GameObject splash = Host.Prefab("Splash");
		GameObject ink = Host.Prefab("Ink");
		ink.AddComponent<Renderer>();
		ink.AddComponent<Animation>();
		ScoreInkIndividual inkScript = ink.AddComponent<ScoreInkIndividual>();
		inkScript.CheeseMaterial = new Texture2D { name = "cheese" };
		inkScript.SemiTexture = new Texture2D { name = "semi" };
		inkScript.ps = splash.AddComponent<ParticleSystem>();
		score.AddComponent<ScoreManager>().inksToInstantiate = ink;

		GameObject left = Button("HUDDirectionLeft", "DirectionLeft", null);
		left.AddComponent<Renderer>();
		left.AddComponent<DirectionLeft>();
		GameObject right = Button("HUDDirectionRight", "DirectionRight", null);
		right.AddComponent<Renderer>();
		right.AddComponent<DirectionRight>();
		new GameObject("HUDControls").AddComponent<HUDControls>();
		Hud("HUDPauseButton", "PauseButton", null).AddComponent<PauseButton>();
		GameObject timer = new GameObject("Timer");
		timer.AddComponent<TextMesh>();
		timer.AddComponent<Timer>();
		Counter("CheeseCounter");
	}

	/// <summary>
	/// A HUD cheese counter (tag Ccounter).
	/// </summary>
	public static GameObject Counter(string name)
	{
		GameObject counter = Tagged(name, "Ccounter");
		counter.AddComponent<TextMesh>();
		counter.AddComponent<CheeseCompteur>();
		return counter;
	}

	/// <summary>
	/// How many of the score's inks have been counted (show the cheese).
	/// </summary>
	public static int InksCounted()
	{
		int counted = 0;
		foreach (ScoreInkIndividual ink in Object.FindObjectsOfType(typeof(ScoreInkIndividual))) {
			if (ink.renderer.material.mainTexture == ink.CheeseMaterial) counted++;
		}
		return counted;
	}

	public static Cheese Cheese(Vector3 position)
	{
		GameObject cheese = Prop("Cheese", position, new Vector3(0.6f, 0.6f, 0.6f), true);
		cheese.AddComponent<Renderer>();
		cheese.AddComponent<AudioSource>();
		return cheese.AddComponent<Cheese>();
	}

	/// <summary>
	/// One finger on the screen this frame.
	/// </summary>
	public static void Touch(int finger, Vector3 screenPoint, TouchPhase phase)
	{
		Input.touches = new Touch[] { new Touch { fingerId = finger, position = screenPoint, phase = phase } };
	}

	/// <summary>
	/// The screen point of a world point, as the main camera sees it.
	/// </summary>
	public static Vector3 OnScreen(Vector3 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}

	/// <summary>
	/// The screen point of a HUD object, as the HUD camera sees it.
	/// </summary>
	public static Vector3 OnHud(string name)
	{
		Camera hud = GameObject.FindWithTag("HUDCamera").GetComponent<Camera>();
		return hud.WorldToScreenPoint(GameObject.Find(name).transform.position);
	}
}
