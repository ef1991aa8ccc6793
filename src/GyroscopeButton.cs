/*
 * Places a HUD button near the bottom-left corner, with offsets scaled by the screen height over
 * 1200. It shows one of three inspector-set sprites based on the saved control mode. The public
 * methods let other code switch the sprite. It moves the button to z = -100 while "Level1-3u" is
 * 0.
 */
using UnityEngine;

public class GyroscopeButton : MonoBehaviour {

	float screenY;
	int offsetX = 180;
	int offsetY = 120;
	public int spriteID_ON;
	public int spriteID_OFF;
	public int spriteID_OFF2;
	tk2dSprite thisSprite;
	
	Camera HUDCamera;
	
	// Use this for initialization
	void Start () {
		screenY = Screen.height/1200f;
		HUDCamera = Camera.main;
		DrawHUD();
		thisSprite = GetComponent<tk2dSprite>();
		// This must come after thisSprite is fetched. "gyroscope" == 1 wins, then "arrowshidden"
		// == 0 picks the OFF sprite, and any other value picks OFF2.
		if (PlayerPrefs.GetInt("gyroscope") == 1)
			GyroButton();
		else if (PlayerPrefs.GetInt("arrowshidden") == 0)
			ArrowsButton();
		else
			ArrowsHiddenButton();
		if (PlayerPrefs.GetInt("Level1-3u") == 0)
			transform.position = new Vector3(transform.position.x, transform.position.y, -100);
	}
	
	void DrawHUD(){
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3((offsetX*screenY), (offsetY*screenY), 4));
	}
	
	public void ArrowsButton(){
		thisSprite.spriteId = spriteID_OFF;
	}
	
	public void ArrowsHiddenButton(){
		thisSprite.spriteId = spriteID_OFF2;
	}
	
	public void GyroButton(){
		thisSprite.spriteId = spriteID_ON;
	}
}
