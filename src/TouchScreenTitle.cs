/*
 * Handles taps on the title screen: each press casts a ray from the main camera, and the tag of
 * the collider it hits decides the action. Depending on that tag, it cycles the control mode,
 * starts erasing, or seeds save data and fades into the first scene. Start caches the scene
 * manager, gyroscope button, music manager and erase button, which Update and the helpers then
 * use. Progress and settings live in PlayerPrefs. loadMap reads the Level1-1u flag to pick
 * Tutorial or Map1, so RAZ and unlockLevels must run before it.
 */
using UnityEngine;
using System.Collections;

public class TouchScreenTitle : MonoBehaviour {

	/// <summary>
	/// Ray length for taps, set in Start to the camera's distance from z = 0; for example, a camera
	/// at z = -10 gives 10.
	/// </summary>
	private float distCamera;
	private SceneManager sceneM;
	private GyroscopeButton gyroscopeButton;
	private MusicManager mM;
	private EraseButton eraseButtonScript;
	/// <summary>
	/// Cleared by loadMap so that a second tap during the fade cannot start another scene change.
	/// </summary>
	private bool enableRefading = true;
	
	// Use this for initialization
	void Start () {
		distCamera = -Camera.main.transform.position.z;
		
		sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
		gyroscopeButton = GameObject.FindWithTag("Gyroscope").GetComponent<GyroscopeButton>();
		mM = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		eraseButtonScript = GameObject.Find ("EraseButton").GetComponent<EraseButton>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit, distCamera)) {
				if (hit.collider.tag == "Gyroscope") { 
					// Cycles three modes: gyroscope on goes to arrows, arrows shown goes to arrows
					// hidden, and arrows hidden goes back to gyroscope. Missing keys read as 0, so
					// the first tap on a fresh install hides the arrows.
					if (PlayerPrefs.GetInt("gyroscope") == 1) {
						PlayerPrefs.SetInt("gyroscope", 0);
						PlayerPrefs.SetInt("arrowshidden", 0);
						gyroscopeButton.ArrowsButton();
					} else if (PlayerPrefs.GetInt("arrowshidden") == 0) {
						PlayerPrefs.SetInt("arrowshidden", 1);
						gyroscopeButton.ArrowsHiddenButton();
					} else {
						// arrowshidden stays 1 here; it is reset to 0 only when leaving gyroscope
						// mode.
						PlayerPrefs.SetInt("gyroscope", 1);
						gyroscopeButton.GyroButton();
					}
				} else if (hit.collider.tag == "NewGame") {
					eraseButtonScript.startErasing();
				} else if (hit.collider.tag == "Continue") {
					// If the first level is not unlocked, the save is seeded by RAZ before
					// loading, and loadMap then picks Tutorial.
					if (PlayerPrefs.GetInt("Level1-1u") == 0) {
						RAZ();
					}
					loadMap();
				} else if (hit.collider.tag == "Unlock") {
					// RAZ runs first, then every unlock flag is set, so loadMap sees Level1-1u = 1
					// and goes to Map1.
					RAZ();
					unlockLevels();
					loadMap ();
				} else if (hit.collider.tag == "EraseDEBUG") {
					PlayerPrefs.DeleteAll();
					PlayerPrefs.SetInt("checkpoint", 1);
					RAZ ();
				}
			}
		} else if (Input.GetMouseButtonUp(0)) {
			// Any release stops erasing, whatever was hit, which ends the hold begun by pressing
			// NewGame.
			eraseButtonScript.stopErasing();
		}
	}
	
	private void loadMap() {
		if (enableRefading) {
			// Sets the overlay to fully transparent white so the fade started in changeLevel
			// begins from it.
			sceneM.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
			
			if (PlayerPrefs.GetInt("Level1-1u") == 0) {
				StartCoroutine(changeLevel ("Tutorial"));
			} else {
				StartCoroutine(changeLevel ("Map1"));
			}
			
			enableRefading = false;
		}
	}
	
	private IEnumerator changeLevel(string nameLevel, float speed = 2f) {
		if (nameLevel == "Tutorial") {
			mM.ChangeMusic(6);
		} else {
			mM.ChangeMusic(0);
		}
		
		sceneM.StartFade(new Color(1f, 1f, 1f, 1f), speed);
		// speed is used both as the fade argument and as this wait, so with the default the scene
		// loads after 2 seconds.
		yield return new WaitForSeconds(speed);
		
		Application.LoadLevel(nameLevel);		
	}
	
	/// <summary>
	/// Writes a fixed integer to the gc key of each level in worlds 1 to 3, including the lettered
	/// ones, and overwrites any earlier values.
	/// </summary>
	private void RAZ() {
		// principaux
		PlayerPrefs.SetInt("Level1-1gc", 4);
		PlayerPrefs.SetInt("Level1-2gc", 2);
		PlayerPrefs.SetInt("Level1-3gc", 1);
		PlayerPrefs.SetInt("Level1-4gc", 2);
		PlayerPrefs.SetInt("Level1-5gc", 2);
		PlayerPrefs.SetInt("Level1-6gc", 2);
		PlayerPrefs.SetInt("Level1-7gc", 3);
		PlayerPrefs.SetInt("Level1-8gc", 3);
		PlayerPrefs.SetInt("Level1-9gc", 3);
		PlayerPrefs.SetInt("Level1-10gc", 4);
		PlayerPrefs.SetInt("Level1-11gc", 4);
		PlayerPrefs.SetInt("Level1-12gc", 6);
		PlayerPrefs.SetInt("Level1-13gc", 4);
		PlayerPrefs.SetInt("Level1-agc", 4);
		PlayerPrefs.SetInt("Level1-bgc", 3);
		
		PlayerPrefs.SetInt("Level2-1gc", 3);
		PlayerPrefs.SetInt("Level2-2gc", 3);
		PlayerPrefs.SetInt("Level2-3gc", 5);
		PlayerPrefs.SetInt("Level2-4gc", 3);
		PlayerPrefs.SetInt("Level2-5gc", 4);
		PlayerPrefs.SetInt("Level2-6gc", 7);
		PlayerPrefs.SetInt("Level2-7gc", 5);
		PlayerPrefs.SetInt("Level2-8gc", 7);
		PlayerPrefs.SetInt("Level2-9gc", 5);
		PlayerPrefs.SetInt("Level2-10gc", 7);
		PlayerPrefs.SetInt("Level2-11gc", 2);
		PlayerPrefs.SetInt("Level2-12gc", 3);
		PlayerPrefs.SetInt("Level2-agc", 5);
		PlayerPrefs.SetInt("Level2-bgc", 5);
		PlayerPrefs.SetInt("Level2-cgc", 5);
		
		PlayerPrefs.SetInt("Level3-1gc", 4);
		PlayerPrefs.SetInt("Level3-2gc", 5);
		PlayerPrefs.SetInt("Level3-3gc", 5);
		PlayerPrefs.SetInt("Level3-4gc", 6);
		PlayerPrefs.SetInt("Level3-5gc", 5);
		PlayerPrefs.SetInt("Level3-6gc", 4);
		PlayerPrefs.SetInt("Level3-7gc", 5);
		PlayerPrefs.SetInt("Level3-8gc", 3);
		PlayerPrefs.SetInt("Level3-9gc", 5);
		PlayerPrefs.SetInt("Level3-10gc", 3);
		PlayerPrefs.SetInt("Level3-11gc", 6);
		PlayerPrefs.SetInt("Level3-12gc", 5);
		PlayerPrefs.SetInt("Level3-agc", 5);
		PlayerPrefs.SetInt("Level3-bgc", 4);
		PlayerPrefs.SetInt("Level3-cgc", 4);
	}
	
	/// <summary>
	/// Sets the u flag of every level listed in RAZ, plus ToTheMoonu and Moonu, and sets Bonusc to
	/// 100.
	/// </summary>
	private void unlockLevels() {
		PlayerPrefs.SetInt("Level1-1u", 1);
		PlayerPrefs.SetInt("Level1-2u", 1);
		PlayerPrefs.SetInt("Level1-3u", 1);
		PlayerPrefs.SetInt("Level1-4u", 1);
		PlayerPrefs.SetInt("Level1-5u", 1);
		PlayerPrefs.SetInt("Level1-6u", 1);
		PlayerPrefs.SetInt("Level1-7u", 1);
		PlayerPrefs.SetInt("Level1-8u", 1);
		PlayerPrefs.SetInt("Level1-9u", 1);
		PlayerPrefs.SetInt("Level1-10u", 1);
		PlayerPrefs.SetInt("Level1-11u", 1);
		PlayerPrefs.SetInt("Level1-12u", 1);
		PlayerPrefs.SetInt("Level1-13u", 1);
		PlayerPrefs.SetInt("Level1-au", 1);
		PlayerPrefs.SetInt("Level1-bu", 1);
		
		PlayerPrefs.SetInt("Level2-1u", 1);
		PlayerPrefs.SetInt("Level2-2u", 1);
		PlayerPrefs.SetInt("Level2-3u", 1);
		PlayerPrefs.SetInt("Level2-4u", 1);
		PlayerPrefs.SetInt("Level2-5u", 1);
		PlayerPrefs.SetInt("Level2-6u", 1);
		PlayerPrefs.SetInt("Level2-7u", 1);
		PlayerPrefs.SetInt("Level2-8u", 1);
		PlayerPrefs.SetInt("Level2-9u", 1);
		PlayerPrefs.SetInt("Level2-10u", 1);
		PlayerPrefs.SetInt("Level2-11u", 1);
		PlayerPrefs.SetInt("Level2-12u", 1);
		PlayerPrefs.SetInt("Level2-au", 1);
		PlayerPrefs.SetInt("Level2-bu", 1);
		PlayerPrefs.SetInt("Level2-cu", 1);
		
		PlayerPrefs.SetInt("Level3-1u", 1);
		PlayerPrefs.SetInt("Level3-2u", 1);
		PlayerPrefs.SetInt("Level3-3u", 1);
		PlayerPrefs.SetInt("Level3-4u", 1);
		PlayerPrefs.SetInt("Level3-5u", 1);
		PlayerPrefs.SetInt("Level3-6u", 1);
		PlayerPrefs.SetInt("Level3-7u", 1);
		PlayerPrefs.SetInt("Level3-8u", 1);
		PlayerPrefs.SetInt("Level3-9u", 1);
		PlayerPrefs.SetInt("Level3-10u", 1);
		PlayerPrefs.SetInt("Level3-11u", 1);
		PlayerPrefs.SetInt("Level3-12u", 1);
		PlayerPrefs.SetInt("Level3-au", 1);
		PlayerPrefs.SetInt("Level3-bu", 1);
		PlayerPrefs.SetInt("Level3-cu", 1);
		
		PlayerPrefs.SetInt("ToTheMoonu", 1);
		PlayerPrefs.SetInt("Moonu", 1);
		
		PlayerPrefs.SetInt("Bonusc", 100);
	}
}
