/*
 * Places this object near the lower-left corner of the HUD camera's view, scaled to a sixth of its
 * orthographic size, unless the gyroscope preference is 1.
 */
using UnityEngine;

using Rect = UnityEngine.Rect;

public class DirectionLeft : MonoBehaviour
{
    float screenY;
	Camera HUDCamera;

	int offsetX = 170;
	int offsetY = 170;

	void Start()
	{
		// Offsets are in a 1200-pixel-tall reference: at 600 pixels high, screenY is 0.5, so the
		// 170 offset lands 85 pixels in from each edge.
		screenY = Screen.height/1200f;
		
        if (PlayerPrefs.GetInt("gyroscope") == 1) {
            Destroy(gameObject);
        }

        HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;
		DrawHUD ();
	}

	void DrawHUD()
	{
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3(offsetX*screenY, offsetY*screenY, 6f));
		transform.localScale = 1.0f/6.0f * HUDCamera.orthographicSize * Vector3.one;
	}
	
	void EnableFinish()
	{
		Destroy(gameObject);
	}
    
}
