/*
 * When an object tagged "Player" enters this trigger, it sets "Moonu" to 1 and waits 3 s. It then
 * switches to music track 0, fades to black over 2 s and loads "Map1", about 5 s in all.
 */
using UnityEngine;
using System.Collections;

public class ExitToTheMoon : MonoBehaviour {

	private MusicManager mM;
	private SceneManager sceneM;
	
	void Start () {
		mM = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
	}
	
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){
			sceneM.SetScreenOverlayColor(new Color(0f, 0f, 0f, 0f));
			StartCoroutine(changeLevel("Map1",2));
			PlayerPrefs.SetInt("Moonu" , 1);
		}
	}
	
	IEnumerator changeLevel (string nameLevel, float speed = 2f)
	{
		yield return new WaitForSeconds (3.0f);
		mM.ChangeMusic(0);
		sceneM.StartFade(new Color(0f, 0f, 0f, 1f), speed);
	    yield return new WaitForSeconds (speed);
		Application.LoadLevel(nameLevel);
	}
}
