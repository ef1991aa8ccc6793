/*
 * Turns player input into calls on the player's roll script and the HUD managers. Update runs
 * GameplayTouch, which applies tilt steering and then handles each touch. A starting touch is
 * ray-cast through the HUD camera to hit pause, restart, exit or arrow buttons, and other touches
 * spawn a trait when play is allowed. Finger ids recorded at touch start decide what later move
 * and end events do. On the Moon level, every roll call goes to MicyRollGameplayMoon instead.
 * PauseManager switches isPlayable and clears isInstantiatedTrait through the public setters.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	/// <summary>
	/// Cleared after restart or exit is chosen. Nothing here sets it back, so only the first such
	/// press takes effect.
	/// </summary>
	bool enableRefading = true;
	MicyRollGameplay gameplayMicyScript;
	MicyRollGameplayMoon gameplayMicyScriptMoon;

	PauseManager pm;
	GameManager gm;
	public GameObject trait;

	/// <summary>
	/// 10 marks a role with no finger bound to it. The ids are compared with incoming touches on
	/// every move and end event.
	/// </summary>
	int LeftDirectionIDFinger = 10;
	int RightDirectionIDFinger = 10;
	int TraitIDFinger = 10;
	int raycastLengthfromCamera = 200;
	GameObject instantiatedTrait;
	Trait traitScript;
	CheeseManager cm;
	MusicManager mM;
	ButtonLight restartButton, exitButton, leftButton, rightButton;

	bool isInstantiatedTrait = false;

	Camera HUDCamera;
	bool isPlayable = false;
	bool isGyroPlayable = false;
	bool isLevelMoon = false;
	/// <summary>
	/// Scales tilt beyond the dead zone into a roll strength (see GameplayTouch).
	/// </summary>
	float gyroCoeff = 4; 


	/// <summary>
	/// Does nothing when there are no cheeses. isInstantiatedTrait then stays false, so the next
	/// press tries again.
	/// </summary>
	void instantiateTrait() {
		if ( cm.howManyCheeses() > 0 ) {
			instantiatedTrait = Instantiate( trait ) as GameObject;
			traitScript = instantiatedTrait.GetComponent<Trait>();
			isInstantiatedTrait = true;
		}
	}

	void Start () {
		if( Application.loadedLevelName == "Moon" ) { isLevelMoon = true; }
		gameplayMicyScript = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplay>();
		if( isLevelMoon ) { gameplayMicyScriptMoon = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplayMoon>(); }
		pm = GetComponent<PauseManager>();
		gm = GetComponent<GameManager>();
		cm = GetComponent<CheeseManager>();
		mM = GameObject.Find( "MusicManager" ).GetComponent<MusicManager>();
		restartButton = GameObject.Find( "HUDRestart" ).GetComponent<ButtonLight>();
		exitButton = GameObject.Find( "HUDExit" ).GetComponent<ButtonLight>();
		leftButton = GameObject.Find( "HUDDirectionLeft" ).GetComponent<ButtonLight>();
		rightButton = GameObject.Find( "HUDDirectionRight" ).GetComponent<ButtonLight>();
		HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;
		// GetInt returns 0 for a missing key, so tilt control stays off unless the preference was
		// stored as 1.
		if( PlayerPrefs.GetInt("gyroscope") == 1 ) { isGyroPlayable = true; }
	}
	
	void Update () {
		GameplayTouch();
	}

	/// <summary>
	/// Keyboard and mouse version of GameplayTouch: d rolls right, a or q roll left. Mouse press,
	/// hold and release stand in for the phases of a single finger's touch.
	/// </summary>
	void GameplayPC() {
		if ( Input.GetKey ( "d" )  ) {
			if( !isLevelMoon ) {
				gameplayMicyScript.RollRight( 1 );
			} else {
				gameplayMicyScriptMoon.RollRight( 1 );
			}
		} else if( Input.GetKey ( "a" ) || Input.GetKey( "q" ) ) {
			if( !isLevelMoon ) {
				gameplayMicyScript.RollLeft( 1 );
			} else {
				gameplayMicyScriptMoon.RollLeft( 1 );
			}
		}
		
		if( Input.GetMouseButtonDown ( 0 ) ) {
			var ray = HUDCamera.ScreenPointToRay ( Input.mousePosition );
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, raycastLengthfromCamera ) ) {
				// Tags are tested in order. A hit on any other collider except the pause menu
				// background spawns a trait.
				if ( hit.collider.tag == "PauseButton") {
					pm.pauseCommand();
				} else if ( hit.collider.tag == "RestartButton" ) {
					if ( enableRefading ) {
						gm.restartGame();
						restartButton.LightButton( false );
						mM.resumeGame();
						enableRefading = false;
					}
				} else if ( hit.collider.tag == "ExitButton" ) {
					if ( enableRefading ) {
						gm.goBackToMap();
						exitButton.LightButton( false );
						enableRefading = false;
					}
				} else if ( hit.collider.tag == "DirectionLeft" ) {
					if( !isLevelMoon ) {
						gameplayMicyScript.RollLeft( 1 );
					} else {
						gameplayMicyScriptMoon.RollLeft( 1 );
					}
					leftButton.LightButton( false );
				} else if ( hit.collider.tag == "DirectionRight" ) {
					if( !isLevelMoon ) {
						gameplayMicyScript.RollRight( 1 );
					} else {
						gameplayMicyScriptMoon.RollRight( 1 );
					}
					rightButton.LightButton( false );
				} else if ( hit.collider.tag != "BackgroundPauseMenu" && isPlayable && !isInstantiatedTrait ) {
					instantiateTrait();
				}
			} else if ( isPlayable &&  !isInstantiatedTrait) {
				instantiateTrait();
			}

		} else if( Input.GetMouseButton ( 0 ) ) {
			var ray = HUDCamera.ScreenPointToRay ( Input.mousePosition );
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, raycastLengthfromCamera ) ) {
				// While the button is held, an existing trait takes priority, so dragging over an
				// arrow moves the trait instead of rolling.
				if( traitScript != null ) {
					traitScript.setPositionFinger( Camera.main.ScreenToWorldPoint( Input.mousePosition ) );
				} else if ( hit.collider.tag == "DirectionLeft" ) {
					if( !isLevelMoon ) {
						gameplayMicyScript.RollLeft( 1 );
					} else {
						gameplayMicyScriptMoon.RollLeft( 1 );
					}
				} else if ( hit.collider.tag == "DirectionRight" ) {
					if( !isLevelMoon ) {
						gameplayMicyScript.RollRight( 1 );
					} else {
						gameplayMicyScriptMoon.RollRight( 1 );
					}
				}
			} else  if( traitScript != null ) {
				traitScript.setPositionFinger( Camera.main.ScreenToWorldPoint( Input.mousePosition ) );
			} 

		} else if( Input.GetMouseButtonUp ( 0 ) ) {
			// The release ray uses the main camera. Ending on the player cancels the trait, and
			// ending anywhere else sends its power.
			var ray = Camera.main.ScreenPointToRay ( Input.mousePosition );
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, raycastLengthfromCamera ) ) {
				if( traitScript != null ) {
					if ( hit.collider.tag == "Player" ) {
						traitScript.CancelTrait();
						
					} else {
						traitScript.SendPowerToMicy();
						if( !isLevelMoon ) {
							gameplayMicyScript.UnglueMicy();
						}
					}
				}
			} else if( traitScript != null ) {
				traitScript.SendPowerToMicy();
				if( !isLevelMoon ) {
					gameplayMicyScript.UnglueMicy();
				}
			} 
			// Both arrows are unlit on any release, whatever was hit.
			if( leftButton ) {
				leftButton.UnLightButton( false ) ;
			}
			if( rightButton ) {
				rightButton.UnLightButton( false );
			}

		}
	}

	void GameplayTouch() {
		if( isPlayable && isGyroPlayable ) {
			// Tilt is read from the negated y acceleration. Values within ±0.1 brake the player
			// instead of rolling.
			float gyroPositionX = -Input.acceleration.y;
			if( !isLevelMoon ) {
				gameplayMicyScript.UnbrakeMicy();
			} else {
				gameplayMicyScriptMoon.UnbrakeMicy();
			}
			if( gyroPositionX > 0.1f )  {
				// Moves the dead zone edge to zero: 0.3 gives 0.3*4-0.4 = 0.8, and 0.5 gives 1.6,
				// which is capped to 1.
				gyroPositionX = gyroPositionX*gyroCoeff-0.1f*gyroCoeff;
				if( gyroPositionX > 1 ) { gyroPositionX = 1; }
				if( !isLevelMoon ) {
					gameplayMicyScript.RollRight( gyroPositionX );
				} else {
					gameplayMicyScriptMoon.RollRight( gyroPositionX );
				}
			} else if( gyroPositionX < -0.1f  ) {
				// Mirrors the right side: the dead zone edge moves to zero, e.g. -0.3 gives -0.8.
				gyroPositionX = gyroPositionX*gyroCoeff+0.1f*gyroCoeff;
				if( gyroPositionX < -1 ) { gyroPositionX = -1; }
				if( !isLevelMoon ) {
					gameplayMicyScript.RollLeft( -gyroPositionX );
				} else {
					gameplayMicyScriptMoon.RollLeft( -gyroPositionX );
				}
			} else { 
				if( !isLevelMoon ) {
					gameplayMicyScript.BrakeMicy();
				} else {
					gameplayMicyScriptMoon.BrakeMicy();
				}
			}
		
		}
		// Each touch is handled on its own, so one finger can steer with an arrow while another
		// draws a trait.
		foreach ( Touch theTouch in Input.touches ) {
			if( theTouch.phase == TouchPhase.Began ) {
				var ray = HUDCamera.ScreenPointToRay ( theTouch.position );
				RaycastHit hit;
				if( Physics.Raycast( ray, out hit, raycastLengthfromCamera ) ) {

					if ( hit.collider.tag == "PauseButton") {
						pm.pauseCommand();

					} else if ( hit.collider.tag == "RestartButton" ) {
						if ( enableRefading ) {
							gm.restartGame();
							restartButton.LightButton( false );
							mM.resumeGame();
							enableRefading = false;
						}
					} else if ( hit.collider.tag == "ExitButton" ) {
						if ( enableRefading ) {
							gm.goBackToMap();
							exitButton.LightButton( false );
							enableRefading = false;
						}
					} else if ( hit.collider.tag == "DirectionLeft" ) {
						// Records the finger so its later Moved or Stationary events keep rolling
						// without another ray cast.
						LeftDirectionIDFinger = theTouch.fingerId;
						if( !isLevelMoon ) {
							gameplayMicyScript.RollLeft( 1 );
						} else {
							gameplayMicyScriptMoon.RollLeft( 1 );
						}
						leftButton.LightButton( false );
					} else if ( hit.collider.tag == "DirectionRight" ) {
						RightDirectionIDFinger = theTouch.fingerId;
						if( !isLevelMoon ) {
							gameplayMicyScript.RollRight( 1 );
						} else {
							gameplayMicyScriptMoon.RollRight( 1 );
						}
						rightButton.LightButton( false );
					} else if ( hit.collider.tag != "BackgroundPauseMenu" && isPlayable ) {
						// A new tap while a trait exists cancels it instead of spawning a second
						// one. TraitIDFinger keeps its old value in that case.
						if ( !isInstantiatedTrait ) {
							TraitIDFinger = theTouch.fingerId;
							instantiateTrait();
						} else {
							instantiatedTrait.GetComponent<Trait>().CancelTrait();
						}
					}
				} else if( isPlayable ) {
					if ( !isInstantiatedTrait ) {
						TraitIDFinger = theTouch.fingerId;
						instantiateTrait();
					} else {
						instantiatedTrait.GetComponent<Trait>().CancelTrait();
					}
				}
			} else if( theTouch.phase == TouchPhase.Moved || theTouch.phase == TouchPhase.Stationary ) {
				var ray = HUDCamera.ScreenPointToRay ( theTouch.position );
				RaycastHit hit;
				if( Physics.Raycast( ray, out hit, raycastLengthfromCamera ) ) {
					// The trait finger is checked first, then left, then right. A touch off every
					// collider can still move the trait.
					if( traitScript != null && theTouch.fingerId == TraitIDFinger ) {
						traitScript.setPositionFinger( Camera.main.ScreenToWorldPoint( theTouch.position ) );
						
					} else if( theTouch.fingerId == LeftDirectionIDFinger ) {
						if( !isLevelMoon ) {
							gameplayMicyScript.RollLeft( 1 );
						} else {
							gameplayMicyScriptMoon.RollLeft( 1 );
						}
					} else if ( theTouch.fingerId == RightDirectionIDFinger ) {
						if( !isLevelMoon ) {
							gameplayMicyScript.RollRight( 1 );
						} else {
							gameplayMicyScriptMoon.RollRight( 1 );
						}
					}
				} else if( traitScript != null && theTouch.fingerId == TraitIDFinger ) {
					traitScript.setPositionFinger( Camera.main.ScreenToWorldPoint( theTouch.position ) );
				}
			} else if( theTouch.phase == TouchPhase.Ended || theTouch.phase == TouchPhase.Canceled ) {
				// An ending finger is matched to one role, in the order left, right, trait.
				// Resetting that id to 10 stops later events from acting on it.
				if( theTouch.fingerId == LeftDirectionIDFinger ) {
					LeftDirectionIDFinger = 10;
					leftButton.UnLightButton( false );
				} else if ( theTouch.fingerId == RightDirectionIDFinger ) {
					RightDirectionIDFinger = 10;
					rightButton.UnLightButton( false );
				} else if( theTouch.fingerId == TraitIDFinger ) {
					TraitIDFinger = 10;
					if( traitScript != null ) {
						var ray = Camera.main.ScreenPointToRay ( theTouch.position );
						RaycastHit hit;
						if( Physics.Raycast( ray, out hit, raycastLengthfromCamera ) ) {
							// As with the mouse: releasing on the player cancels, and anywhere
							// else sends power. Outside the Moon level the player is also unglued.
							if ( hit.collider.tag == "Player" ) {
								traitScript.CancelTrait();
								
							} else {
								traitScript.SendPowerToMicy();
								if( !isLevelMoon ) {
									gameplayMicyScript.UnglueMicy();
								}
							}
						} else {
							traitScript.SendPowerToMicy();
							if( !isLevelMoon ) {
								gameplayMicyScript.UnglueMicy();
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Called from PauseManager to allow or block trait drawing and tilt steering.
	/// </summary>
	public void setPlayable() {
		isPlayable = true;
	}

	public void setUnplayable() {
		isPlayable = false;
	}

	/// <summary>
	/// Called once PauseManager has destroyed the trait. traitScript keeps its reference, but
	/// Unity's null comparison treats a destroyed component as null.
	/// </summary>
	public void setFreeTrait() {
		isInstantiatedTrait = false;
	}


}
