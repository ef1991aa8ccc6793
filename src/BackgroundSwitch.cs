/*
 * Tracks which of four horizontal zones this object's x position falls in, and plays a transition
 * animation when it moves into a neighbouring zone. Start sets the zone directly from the position
 * and sets the three sprites' alpha to match. From then on, FixedUpdate changes the zone only once
 * the position passes a boundary by offsetLimit, and switchBG maps each transition code to an
 * animation clip name.
 */
using UnityEngine;

public class BackgroundSwitch : MonoBehaviour
{
	int actualBackground;
	tk2dTransparent sprite1, sprite2, sprite3;
	
	/// <summary>
	/// Zone boundaries in world x: zone 1 is below 16.4, zone 2 runs up to 46.7, zone 3 up to 74.8,
	/// and zone 4 lies beyond.
	/// </summary>
	float limitW1W2 = 16.4f;
	float limitW2W3 = 46.7f;
	float limitW3W4 = 74.8f;

	/// <summary>
	/// Gives hysteresis: leaving zone 1 needs x above 18.4, but returning from zone 2 needs x below
	/// 14.4, so jitter near a boundary can't flip zones.
	/// </summary>
	float offsetLimit = 2f;

	void Start()
	{
		sprite1 = GameObject.Find("Sprite1").GetComponent<tk2dTransparent>();
		sprite2 = GameObject.Find("Sprite2").GetComponent<tk2dTransparent>();
		sprite3 = GameObject.Find("Sprite3").GetComponent<tk2dTransparent>();

		// An x exactly on a boundary counts as the higher zone for 16.4 and the lower zone for
		// 46.7 and 74.8. Each zone hides the sprites numbered below it.
		if( this.transform.position.x < limitW1W2 ) {
			actualBackground = 1;
			sprite1.colorAlpha = 1;
			sprite2.colorAlpha = 1;
			sprite3.colorAlpha = 1;
		} else if( this.transform.position.x >= limitW1W2 && this.transform.position.x <= limitW2W3 ) {
			actualBackground = 2;
			sprite1.colorAlpha = 0;
			sprite2.colorAlpha = 1;
			sprite3.colorAlpha = 1;
		} else if( this.transform.position.x > limitW2W3 && this.transform.position.x <= limitW3W4 ) {
			actualBackground = 3;
			sprite1.colorAlpha = 0;
			sprite2.colorAlpha = 0;
			sprite3.colorAlpha = 1;
		} else if( this.transform.position.x > limitW3W4 ) {
			actualBackground = 4;
			sprite1.colorAlpha = 0;
			sprite2.colorAlpha = 0;
			sprite3.colorAlpha = 0;
		}
	}

	void FixedUpdate ()
	{
		// Only one zone step happens per physics step. A jump from zone 1 to x 50 becomes zone 2
		// in one step and zone 3 in the next, playing both animations.
		switch( actualBackground ) {
		case 1:
			if( this.transform.position.x > limitW1W2 +offsetLimit) {
				actualBackground = 2;
				switchBG( 1 );
			}
			break;
		case 2:
			if( this.transform.position.x > limitW2W3 +offsetLimit) {
				actualBackground = 3;
				switchBG( 3 );
			} else if( this.transform.position.x < limitW1W2-offsetLimit ) {
				actualBackground = 1;
				switchBG( 2 );
			}
			break;
		case 3:
			if( this.transform.position.x < limitW2W3-offsetLimit ) {
				actualBackground = 2;
				switchBG( 4 );
			} else if( this.transform.position.x > limitW3W4+offsetLimit ) {
				actualBackground = 4;
				switchBG( 6 );
			}
			break;
		case 4:
			if( this.transform.position.x < limitW3W4 -offsetLimit) {
				actualBackground = 3;
				switchBG( 5 );
			}
			break;
		}
	}

	void switchBG( int animToPlay ) {
		// Codes outside 1 to 6 play nothing.
		switch( animToPlay ) {
		case 1:
			this.animation.Play( "Back1To2" );
			break;
		case 2:
			this.animation.Play( "Back2To1" );
			break;
		case 3:
			this.animation.Play( "Back2To3" );
			break;
		case 4:
			this.animation.Play( "Back3To2" );
			break;
		case 5:
			this.animation.Play( "Back4To3" );
			break;
		case 6:
			this.animation.Play( "Back3To4" );
			break;
		}
	}
}
