/*
 * In Awake, sums 51 saved cheese counts, displays the total in the TextMesh and places it near the
 * top-right of the HUD camera. That covers the 15 level keys ending in "c" for each of three
 * worlds, plus "GI1"–"GI5" and "Bonusc".
 */
using UnityEngine;

public class TotalCheesesCounter : MonoBehaviour {

	private int totalCheeses;
	private float screenY;
	private float screenX;
	private TextMesh textMesh;
	private Camera HUDCamera;
	private int offsetX = -29;
	private int offsetY = 5;
	
	void Awake () {
		screenX = Screen.width;
		screenY = Screen.height/1200f;
		// The total is computed only once here. howManyCheesesinTotal returns this cached value,
		// so prefs changed later are not reflected.
		CalculateTotalCheeses();
		textMesh = gameObject.GetComponent<TextMesh>();
		textMesh.text = totalCheeses+"";
		// Unlike the other HUD scripts, this one uses the camera tagged "HUDCamera" rather than
		// Camera.main.
		HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;
		DrawHUD();
	}

	void DrawHUD(){
		// The y value is the full height plus 5 reference pixels. At a height of 600 that is
		// 602.5, just above the top edge, at 5 units depth.
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3((screenX+offsetX*screenY), ((screenY*1200)+offsetY*screenY), 5));
	}
	
	void CalculateTotalCheeses(){
		// Keys that were never saved read as 0, so unplayed levels add nothing.
		totalCheeses = PlayerPrefs.GetInt("Level1-1c") + PlayerPrefs.GetInt("Level1-2c") + PlayerPrefs.GetInt("Level1-3c") + PlayerPrefs.GetInt("Level1-4c") + PlayerPrefs.GetInt("Level1-5c") + PlayerPrefs.GetInt("Level1-6c") + PlayerPrefs.GetInt("Level1-7c") + PlayerPrefs.GetInt("Level1-8c") + PlayerPrefs.GetInt("Level1-9c") + PlayerPrefs.GetInt("Level1-10c") + PlayerPrefs.GetInt("Level1-11c") + PlayerPrefs.GetInt("Level1-12c") + PlayerPrefs.GetInt("Level1-13c") + PlayerPrefs.GetInt("Level1-ac") + PlayerPrefs.GetInt("Level1-bc");
		totalCheeses = totalCheeses + PlayerPrefs.GetInt("Level2-1c") + PlayerPrefs.GetInt("Level2-2c") + PlayerPrefs.GetInt("Level2-3c") + PlayerPrefs.GetInt("Level2-4c") + PlayerPrefs.GetInt("Level2-5c") + PlayerPrefs.GetInt("Level2-6c") + PlayerPrefs.GetInt("Level2-7c") + PlayerPrefs.GetInt("Level2-8c") + PlayerPrefs.GetInt("Level2-9c") + PlayerPrefs.GetInt("Level2-10c") + PlayerPrefs.GetInt("Level2-11c") + PlayerPrefs.GetInt("Level2-12c") + PlayerPrefs.GetInt("Level2-cc") + PlayerPrefs.GetInt("Level2-ac") + PlayerPrefs.GetInt("Level2-bc");
		totalCheeses = totalCheeses + PlayerPrefs.GetInt("Level3-1c") + PlayerPrefs.GetInt("Level3-2c") + PlayerPrefs.GetInt("Level3-3c") + PlayerPrefs.GetInt("Level3-4c") + PlayerPrefs.GetInt("Level3-5c") + PlayerPrefs.GetInt("Level3-6c") + PlayerPrefs.GetInt("Level3-7c") + PlayerPrefs.GetInt("Level3-8c") + PlayerPrefs.GetInt("Level3-9c") + PlayerPrefs.GetInt("Level3-10c") + PlayerPrefs.GetInt("Level3-11c") + PlayerPrefs.GetInt("Level3-12c") + PlayerPrefs.GetInt("Level3-cc") + PlayerPrefs.GetInt("Level3-ac") + PlayerPrefs.GetInt("Level3-bc");
		totalCheeses = totalCheeses + PlayerPrefs.GetInt("GI1") + PlayerPrefs.GetInt("GI2") + PlayerPrefs.GetInt("GI3") + PlayerPrefs.GetInt("GI4") + PlayerPrefs.GetInt("GI5");
		totalCheeses = totalCheeses + PlayerPrefs.GetInt("Bonusc");
	}
	
	public int howManyCheesesinTotal(){
		return totalCheeses;
	}
}
