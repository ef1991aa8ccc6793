/*
 * Unless the gyroscope preference is 1, moves this object to the world point under the HUD
 * camera's bottom-left screen corner, at zero depth.
 */
using UnityEngine;

using Rect = UnityEngine.Rect;

public class HUDControls : MonoBehaviour
{
	Camera HUDCamera;
    
	void Start()
	{
		
		if (PlayerPrefs.GetInt("gyroscope") == 1)	{
			Destroy(gameObject);
		}
		
        HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;       
        DrawHUD ();
	}


	void DrawHUD()
	{
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0));
	}
}
