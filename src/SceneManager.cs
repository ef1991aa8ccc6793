using UnityEngine;

/// <summary>
/// Full-screen overlay colour drawn over the scene; the scripts fade it in and out on scene
/// changes.
/// </summary>
public class SceneManager : MonoBehaviour {

	Color overlayColor = new Color(1f, 1f, 1f, 0f);
	Color fadeFrom;
	Color fadeTo;
	float fadeStart;
	float fadeDuration;
	bool isFading;

	public void SetScreenOverlayColor(Color newColor){
		overlayColor = newColor;
		isFading = false;
	}

	/// <summary>
	/// Takes the overlay from its current colour to newColor over speed seconds.
	/// </summary>
	public void StartFade(Color newColor, float speed){
		fadeFrom = overlayColor;
		fadeTo = newColor;
		fadeStart = Time.time;
		fadeDuration = speed;
		isFading = true;
	}

	/// <summary>
	/// Transparent black, so a fade to black does not pass through grey.
	/// </summary>
	public void changeActualColorFadeforBlack(){
		overlayColor = new Color(0f, 0f, 0f, 0f);
	}

	void Update(){
		if(isFading){
			float t = (Time.time - fadeStart)/fadeDuration;
			overlayColor = Color.Lerp(fadeFrom, fadeTo, t);
			if(t >= 1f)
				isFading = false;
		}
	}

	void OnGUI(){
		GUI.color = overlayColor;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
