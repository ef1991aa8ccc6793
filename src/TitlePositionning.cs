/*
 * Places the object 515 reference pixels left of the right edge and 100 below the top, scaled by
 * the screen height over 1200, at 4 units depth.
 */
using UnityEngine;

public class TitlePositionning : MonoBehaviour {
	
	float screenX;
	float screenY;
	int offsetX = -515;
	int offsetY = 100;
	
	Camera HUDCamera;
	
	void Start () {
		screenX = Screen.width;
		screenY = Screen.height/1200f;
		HUDCamera = Camera.main;
		DrawHUD();
	}
	
	void DrawHUD(){
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3((screenX+offsetX*screenY), ((screenY*1200)-offsetY*screenY), 4));
	}
}
