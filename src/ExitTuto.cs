/*
 * The tutorial's exit. When the player touches it, it unlocks the Level1-1 entry (the same
 * "<level>u" key pattern GameManager uses), switches to music track 0, fades to opaque white and
 * loads Map1.
 */
using UnityEngine;
using System.Collections;

public class ExitTuto : MonoBehaviour {

	
	private MusicManager mM ; 
	private SceneManager sceneM ; 

	void Start () {
		mM = GameObject.Find("MusicManager").GetComponent<MusicManager>();

		sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
	}
	
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {

            // The overlay starts as fully transparent white, so the fade that follows goes from
            // clear to white.
            sceneM.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
			StartCoroutine(changeLevel("Map1",2.0f));
            PlayerPrefs.SetInt("Level1-1u", 1);
        }

    }
	
	IEnumerator changeLevel(string nameLevel,float speed = 2.0f){
		
        mM.ChangeMusic(0);
        sceneM.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), speed);
        // The wait matches the fade length, so the new level loads only once the screen is fully
        // white.
        yield return new WaitForSeconds(speed);
        Application.LoadLevel(nameLevel);
    }
}
