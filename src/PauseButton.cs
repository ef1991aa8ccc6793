/*
 * Pins this object near the top-left corner of the HUD camera's view, sized to 1/24 of its
 * orthographic size.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    float screenY;
	Camera HUDCamera;

	int offset = 20;
	float Zvalue = 2f;

    
    
	void Start()
	{
		screenY = Screen.height/1200f;
		
        HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;       
        DrawHUD ();
	}

	void DrawHUD()
	{
		// screenY*1200 is the screen height. On a 600-pixel-tall screen both insets are
		// (64+20)*0.5 = 42, giving the point (42, 558).
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3(64f*screenY+offset*screenY, screenY*1200f-64f*screenY-offset*screenY, Zvalue));
		transform.localScale = 1.0f/24.0f * HUDCamera.orthographicSize * Vector3.one;
	}
}
