/*
 * Mirror of DirectionLeft: places this object near the lower-right corner of the HUD camera's
 * view, unless the gyroscope preference is 1.
 */
using UnityEngine;

using Rect = UnityEngine.Rect;

public class DirectionRight : MonoBehaviour
{
	float screenX;
    float screenY;
	Camera HUDCamera;

	int offsetX = -170;
	int offsetY = 170;

	void Start()
	{
		screenX = Screen.width;
		screenY = Screen.height/1200f;
		
        if (PlayerPrefs.GetInt("gyroscope") == 1) {
            Destroy(gameObject);
        }

        HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;       
        DrawHUD ();
	}


	void DrawHUD()
	{
		// X counts back from the right edge: on a 1000x600 screen it is 1000 - 170*0.5 = 915
		// pixels.
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3(screenX + offsetX*screenY, offsetY*screenY, 6f));
		transform.localScale = 1.0f/6.0f * HUDCamera.orthographicSize * Vector3.one;
	}
	
	void EnableFinish()
	{
		Destroy(gameObject);
	}
    
}
