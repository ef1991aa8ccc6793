/*
 * Freezes and resumes the level. pauseGame and resumeGame switch the player, the pause HUD, the
 * clock and translate scripts, the animation and rigidbody pausers, and the optional blob and
 * timer together. pauseMicyOnly and resumeMicyOnly stop only the player and hide or show the
 * controls. Awake gathers most references once, so objects spawned later are reached only by the
 * rigidbody search that is repeated at every pause and resume. pauseCommand toggles through
 * isPaused, and InputManager is told when play is allowed and when the trait is gone.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {

	MicyRollGameplay micyGameplayScript;
	MicyRollGameplayMoon gameplayMicyScriptMoon;
	PauseHUD pausehud;
	ClockNeedles[] clockNeedlesScripts;
	Translate[] translateScripts;
	AnimationPause[] animPauseScripts;
	RigidbodyPause[] rigidbodyPauseScripts;
	Timer timerScript;
	CameraGameplay camGameplayScript;
	GameObject pauseButton;
	GameObject leftButton; GameObject rightButton;
	bool isPaused;

	InputManager im;
	ScoreManager scoreManager;
	MusicManager mM;
	bool isHiddenArrows = false;

	W2_GreenBlob greenBlobScript;

	RigidbodyPause[] rigidbodyPauseScriptsDYNAMIC;
	
	bool isLevelMoon = false;

	void Awake () {
		if( Application.loadedLevelName == "Moon" ) { isLevelMoon = true; }
		if( isLevelMoon ) {
			gameplayMicyScriptMoon = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplayMoon>();
		}
		micyGameplayScript = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplay>();
		pausehud = GameObject.Find("HUDPause").GetComponent<PauseHUD>();
		clockNeedlesScripts = FindObjectsOfType( typeof( ClockNeedles) ) as ClockNeedles[];
		translateScripts = FindObjectsOfType( typeof( Translate))as Translate[];
		animPauseScripts = FindObjectsOfType( typeof( AnimationPause))as AnimationPause[];
		rigidbodyPauseScripts = FindObjectsOfType( typeof( RigidbodyPause ))as RigidbodyPause[];
		camGameplayScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraGameplay>();
		im = GameObject.FindGameObjectWithTag( "Manager" ).GetComponent<InputManager>();
		scoreManager = GameObject.Find( "ScoreManager" ).GetComponent<ScoreManager>();
		mM = GameObject.Find( "MusicManager" ).GetComponent<MusicManager>();
		pauseButton = GameObject.FindWithTag( "PauseButton" );
		leftButton = GameObject.FindWithTag( "DirectionLeft" );
		rightButton = GameObject.FindWithTag( "DirectionRight" );
		// BigSlider and Timer are optional. When they are absent the fields stay null, and pause
		// and resume skip them.
		if( GameObject.Find( "BigSlider") ) {
			greenBlobScript = GameObject.Find( "BigSlider" ).GetComponent<W2_GreenBlob>();
		}
		if( GameObject.Find( "Timer" ) ) {
			timerScript = GameObject.Find( "Timer" ).GetComponent<Timer>();
		}

		// When set, resumeMicyOnly leaves the arrow buttons invisible.
		if( PlayerPrefs.GetInt("arrowshidden") == 1 ) { isHiddenArrows = true; }
	}

	/// <summary>
	/// Without isend, calls alternate between pause and resume. With isend it always pauses, even
	/// when already paused, and starts the final score count instead of pausing the music.
	/// </summary>
	public void pauseCommand( bool isend = false ) {
		if ( isPaused && !isend ) {
			isPaused = false;
			resumeGame();
			mM.resumeGame();
		} else {
			isPaused = true;
			pauseGame();
			if( isend ) {
				StartCoroutine( scoreManager.countFinalScore() );
			} else {
				mM.pauseGame();
			}
		}
	}
	
	public void pauseGame() {
		// Destroys an active trait and frees InputManager's flag, so a new trait can be drawn
		// after resuming.
		GameObject trait = GameObject.FindWithTag( "Trait" );
		if( trait != null ) {
			im.setFreeTrait();
			Destroy( trait );
		}
		if( !isLevelMoon ) {
			micyGameplayScript.Pause();
		} else {
			gameplayMicyScriptMoon.Pause();
		}
		pausehud.Pause();
		foreach( ClockNeedles clockNeedlesScript in clockNeedlesScripts ) {
			clockNeedlesScript.enabled = false;
		}
		foreach( Translate translateScript in translateScripts ) {
			translateScript.enabled = false;
		}
		foreach( AnimationPause animPauseScript in animPauseScripts ) {
			animPauseScript.OnPauseGame();
		}
		foreach( RigidbodyPause rigidbodyPauseScript in rigidbodyPauseScripts ) {
			rigidbodyPauseScript.OnPauseGame();
		}
		if( greenBlobScript != null ) {
			greenBlobScript.OnPauseGame();
		}
		if( timerScript != null ) {
			timerScript.OnPauseGame();
		}
		// Searches again for bodies spawned after Awake; those found in Awake are paused already,
		// and a second call would save the motion of a kinematic body.
		rigidbodyPauseScriptsDYNAMIC = FindObjectsOfType( typeof( RigidbodyPause ))as RigidbodyPause[];
		foreach( RigidbodyPause rigidbodyPauseScript in rigidbodyPauseScriptsDYNAMIC ) {
			if( System.Array.IndexOf( rigidbodyPauseScripts, rigidbodyPauseScript ) < 0 ) {
				rigidbodyPauseScript.OnPauseGame();
			}
		}
	}

	public void resumeGame() {
		if( !isLevelMoon ) {
			micyGameplayScript.Resume();
		} else {
			gameplayMicyScriptMoon.Resume();
		}
		pausehud.Resume();
		foreach( ClockNeedles clockNeedlesScript in clockNeedlesScripts ) {
			clockNeedlesScript.enabled = true;
		}
		foreach( Translate translateScript in translateScripts ) {
			translateScript.enabled = true;
		}
		foreach( AnimationPause animPauseScript in animPauseScripts ) {
			animPauseScript.OnResumeGame();
		}
		foreach( RigidbodyPause rigidbodyPauseScript in rigidbodyPauseScripts ) {
			rigidbodyPauseScript.OnResumeGame();
		}
		if( greenBlobScript != null ) {
			greenBlobScript.OnResumeGame();
		}
		if( timerScript != null ) {
			timerScript.OnResumeGame();
		}
		// The fresh search also returns the bodies found in Awake, so each of them gets
		// OnResumeGame once more, restoring the same saved velocities.
		rigidbodyPauseScriptsDYNAMIC = FindObjectsOfType( typeof( RigidbodyPause ))as RigidbodyPause[];
		foreach( RigidbodyPause rigidbodyPauseScript in rigidbodyPauseScriptsDYNAMIC ) {
			rigidbodyPauseScript.OnResumeGame();
		}
	}

	/// <summary>
	/// Stops only the player and hides the controls. Setting isPaused means the next plain
	/// pauseCommand takes the resume branch.
	/// </summary>
	public void pauseMicyOnly() {
		isPaused = true;
		GameObject trait = GameObject.FindWithTag( "Trait" );
		if( trait != null ) {
			Destroy( trait );
		}
		if( !isLevelMoon ) {
			micyGameplayScript.Pause();
		} else {
			gameplayMicyScriptMoon.Pause();
		}

		if( pauseButton ) {
			// Setting active to false deactivates the pause button's whole GameObject, while the
			// arrows only stop rendering.
			pauseButton.active = false;
		}
		if( leftButton ) {
			leftButton.renderer.enabled = false;
		}
		if( rightButton ) {
			rightButton.renderer.enabled = false;
		}
		im.setUnplayable();
	}

	public void resumeMicyOnly() {
		isPaused = false;
		if( !isLevelMoon ) {
			micyGameplayScript.Resume();
		} else {
			gameplayMicyScriptMoon.Resume();
		}

		if( pauseButton ) {
			pauseButton.active = true;
		}
		if( leftButton && !isHiddenArrows ) {
			leftButton.renderer.enabled = true;
		}
		if( rightButton && !isHiddenArrows ) {
			rightButton.renderer.enabled = true;
		}
		// Besides undoing pauseMicyOnly, it also resets the gameplay camera's height.
		camGameplayScript.setHeightCamera();
		im.setPlayable();
	}

	/// <summary>
	/// End-of-level stop: removes the trait, stops the non-Moon player script, blocks input and
	/// hides the pause and arrow buttons. isPaused is left unchanged.
	/// </summary>
	public void finishForMicy() {
		GameObject trait = GameObject.FindWithTag( "Trait" );
		if( trait != null ) {
			Destroy( trait );
		}
		micyGameplayScript.Pause();
		im.setUnplayable();
		pauseButton.active = false;
		if( leftButton ) {
			leftButton.renderer.enabled = false;
		}
		if( rightButton ) {
			rightButton.renderer.enabled = false;
		}
	}
}
