/*
 * On a first click, or a call to switchScreen, clears the overlay, starts a fade to black through
 * the manager's SceneManager, waits, then loads "TitleScreen". enableRefading makes this run only
 * once.
 */
using UnityEngine;
using System.Collections;

public class InputLogo : MonoBehaviour {

	bool enableRefading = true;

	SceneManager sM;

	void Start () {
		sM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
	}

	void Update () {
		if ( Input.GetMouseButtonDown( 0 )&& enableRefading ) {
			sM.SetScreenOverlayColor(new Color( 0,0,0,0 ));
			StartCoroutine( changeLevel( "TitleScreen", 2) );
			enableRefading = false;
		}
	}
	
	IEnumerator changeLevel( string nameLevel, float speed = 2 ) {
		sM.StartFade(new Color( 0,0,0,1 ), speed);
		// Waits speed seconds after starting the fade, so the level loads only after that time has
		// passed.
		yield return new WaitForSeconds( speed );
		Application.LoadLevel(nameLevel);
	}

	public void switchScreen() {
		if ( enableRefading ) {
			sM.SetScreenOverlayColor(new Color( 0,0,0,0 ));
			StartCoroutine( changeLevel( "TitleScreen", 2) );
			enableRefading = false;
		}
	}

}
