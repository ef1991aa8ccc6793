/*
 * When an object tagged "Player" enters this trigger, it sets "Finalu" and "Ended" to 1 and
 * switches to music track 5. It then fades the screen to black over 4 s and loads "Credits". The
 * "Ended" flag is what lets EraseButton appear.
 */
using UnityEngine;
using System.Collections;

public class ExitMoon : MonoBehaviour {

	private MusicManager mM;
	private SceneManager sceneM;
	
	void Start () {
		mM = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
	}
	
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){
			sceneM.SetScreenOverlayColor(new Color(0f, 0f, 0f, 0f));
			StartCoroutine(changeLevel("Credits",4));
			PlayerPrefs.SetInt("Finalu" , 1);
			PlayerPrefs.SetInt("Ended" , 1);
		}
	}
	
	IEnumerator changeLevel (string nameLevel, float speed = 4f)
	{
		mM.ChangeMusic(5);
		sceneM.StartFade(new Color(0f, 0f, 0f, 1f), speed);
	    yield return new WaitForSeconds (speed);
		Application.LoadLevel(nameLevel);
	}
}
