/*
 * Runs a HUD bin button that wipes all saved progress. Start places it relative to the
 * bottom-right corner. It moves the button to z = -100 unless the "Ended" pref, which ExitMoon
 * sets, is nonzero. startErasing plays the "BinErasing" animation forward along with ink
 * particles, and stopErasing plays it back at triple speed. FixedUpdate waits for the animation to
 * bring the scale to exactly 0.2. It then clears PlayerPrefs, writes a checkpoint and fixed
 * per-level "gc" values, and fades to white before loading "Tutorial".
 */
using UnityEngine;
using System.Collections;

public class EraseButton : MonoBehaviour {

	float screenX;
	float screenY;
	int offsetX = -130;
	int offsetY = 130;
	SceneManager sceneM;
	MusicManager mM;
	Camera HUDCamera;
	ParticleSystem particleEmit;
	
	
	// Use this for initialization
	void Start () {
		screenX = Screen.width;
		// This is a ratio to a 1200-pixel reference height, so the offsets are in reference
		// pixels. At a height of 600, screenY is 0.5 and the button sits 65 px in from the right
		// edge and 65 px up.
		screenY = Screen.height/1200f;
		HUDCamera = Camera.main;
		DrawHUD();
		sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
		mM = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		particleEmit = GameObject.Find("InkEraseParticles").GetComponent<ParticleSystem>();
		if(PlayerPrefs.GetInt("Ended")==0)
			transform.position = new Vector3(transform.position.x, transform.position.y, -100);
	}
	
	void DrawHUD(){
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3((screenX+offsetX*screenY), (offsetY*screenY), 4));
		// Scaling by orthographicSize keeps the button's size on screen the same whatever the
		// camera zoom.
		transform.localScale = (0.14999999f*HUDCamera.orthographicSize)*Vector3.one;
	}
	
	public void startErasing(){
		animation["BinErasing"].speed = 1;
		animation.Play("BinErasing");
		particleEmit.Play();
	}
	
	public void stopErasing(){
		animation["BinErasing"].speed = -3;
		stopParticles();
	}
	
	public void stopParticles(){
		particleEmit.Stop();
	}
	
	
	void FixedUpdate () {
		// This is an exact float match, so it only fires when the animation lands the scale on
		// exactly 0.2.
		if (transform.localScale.x == 0.2f){
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("checkpoint" , 1);
			RAZ();
			// Setting the scale back to 0.15 stops the wipe from running again on the next physics
			// step.
			transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
		}
	}
	void RAZ(){
		// These run after DeleteAll, so the "gc" keys and "checkpoint" are the only prefs left
		// after a wipe.
		PlayerPrefs.SetInt("Level1-1gc" , 4);
		PlayerPrefs.SetInt("Level1-2gc" , 2);
		PlayerPrefs.SetInt("Level1-3gc" , 1);
		PlayerPrefs.SetInt("Level1-4gc" , 2);
		PlayerPrefs.SetInt("Level1-5gc" , 2);
		PlayerPrefs.SetInt("Level1-6gc" , 2);
		PlayerPrefs.SetInt("Level1-7gc" , 3);
		PlayerPrefs.SetInt("Level1-8gc" , 3);
		PlayerPrefs.SetInt("Level1-9gc" , 3);
		PlayerPrefs.SetInt("Level1-10gc" , 4);
		PlayerPrefs.SetInt("Level1-11gc" , 4);
		PlayerPrefs.SetInt("Level1-12gc" , 6);
		PlayerPrefs.SetInt("Level1-13gc" , 4);
		PlayerPrefs.SetInt("Level1-agc" , 4);
		PlayerPrefs.SetInt("Level1-bgc" , 3);
		PlayerPrefs.SetInt("Level2-1gc" , 3);
		PlayerPrefs.SetInt("Level2-2gc" , 3);
		PlayerPrefs.SetInt("Level2-3gc" , 5);
		PlayerPrefs.SetInt("Level2-4gc" , 3);
		PlayerPrefs.SetInt("Level2-5gc" , 4);
		PlayerPrefs.SetInt("Level2-6gc" , 7);
		PlayerPrefs.SetInt("Level2-7gc" , 5);
		PlayerPrefs.SetInt("Level2-8gc" , 7);
		PlayerPrefs.SetInt("Level2-9gc" , 5);
		PlayerPrefs.SetInt("Level2-10gc" , 7);
		PlayerPrefs.SetInt("Level2-11gc" , 2);
		PlayerPrefs.SetInt("Level2-12gc" , 3);
		PlayerPrefs.SetInt("Level2-agc" , 5);
		PlayerPrefs.SetInt("Level2-bgc" , 5);
		PlayerPrefs.SetInt("Level2-cgc" , 5);
		PlayerPrefs.SetInt("Level3-1gc" , 4);
		PlayerPrefs.SetInt("Level3-2gc" , 5);
		PlayerPrefs.SetInt("Level3-3gc" , 6);
		PlayerPrefs.SetInt("Level3-4gc" , 6);
		PlayerPrefs.SetInt("Level3-5gc" , 5);
		PlayerPrefs.SetInt("Level3-6gc" , 4);
		PlayerPrefs.SetInt("Level3-7gc" , 5);
		PlayerPrefs.SetInt("Level3-8gc" , 3);
		PlayerPrefs.SetInt("Level3-9gc" , 5);
		PlayerPrefs.SetInt("Level3-10gc" , 3);
		PlayerPrefs.SetInt("Level3-11gc" , 6);
		PlayerPrefs.SetInt("Level3-12gc" , 5);
		PlayerPrefs.SetInt("Level3-agc" , 5);
		PlayerPrefs.SetInt("Level3-bgc" , 4);
		PlayerPrefs.SetInt("Level3-cgc" , 4);
		sceneM.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
		StartCoroutine(changeLevel("Tutorial",2));
	}
	
	IEnumerator changeLevel (string nameLevel, float speed = 2f)
	{
		mM.ChangeMusic(6);
		sceneM.StartFade(new Color(1f, 1f, 1f, 1f), speed);
	    // The wait equals the fade duration, so the level loads just as the screen turns fully
	    // white.
	    yield return new WaitForSeconds (speed);
		Application.LoadLevel(nameLevel);
	}
}
