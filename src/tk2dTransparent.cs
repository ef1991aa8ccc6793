using UnityEngine;

/// <summary>
/// Puts colorAlpha, set by BackgroundSwitch and the backdrop clips, into the sprite's alpha.
/// </summary>
public class tk2dTransparent : MonoBehaviour {

	public float colorAlpha = 1f;
	tk2dSprite sprite;

	void Start(){
		sprite = GetComponent<tk2dSprite>();
	}

	void Update(){
		Color c = sprite.color;
		sprite.color = new Color(c.r, c.g, c.b, colorAlpha);
	}
}
