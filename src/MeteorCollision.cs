/*
 * Handles meteor hits on the player during the moon flight. Any trigger not named "Exit" counts as
 * a hit, unless a blink is still running. A hit restarts the ink particles, blinks the player
 * renderer, plays a sound and removes 10 life. When life reaches 0, the camera stops following and
 * the moon stops growing. It then fades to white and reloads "Map1".
 */
using UnityEngine;
using System.Collections;

public class MeteorCollision : MonoBehaviour {

	private ParticleSystem ps;
	private Renderer micyRenderer;
	private bool canBeTouched = true;
	
	private CameraToTheMoon cameraToMoon;
	private MoonBecomingBig moon;
	
	private MusicManager mM;
	private SceneManager sceneM;
	
	public AudioSource audio2;
	
	private int life = 30;
	
	void Start(){
		ps = GameObject.Find("ParticleInks").GetComponent<ParticleSystem>();
		micyRenderer = GameObject.Find("MicyLDToTheMoon").GetComponent<Renderer>();
		cameraToMoon = GameObject.FindWithTag("MainCamera").GetComponent<CameraToTheMoon>();
		moon = GameObject.Find("Moon").GetComponent<MoonBecomingBig>();
		mM = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
	}
	
	void OnTriggerEnter(Collider other){
		if(canBeTouched && other.name != "Exit"){
			
			ps.Clear();
			ps.Play();
			// The coroutine hides the renderer right away. It gives back canBeTouched only when it
			// ends, which makes a window with no damage.
			StartCoroutine(Blink());
			canBeTouched = false;
			
			// Life goes 30 → 20 → 10 → 0, so the third hit is fatal.
			life = life - 10;
			
			audio2.Play();
			if(life <= 0){
				cameraToMoon.MicyDied();
				moon.MicyDied();
				sceneM.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
				StartCoroutine(changeLevel("Map1",2));
			}
		}
	}
	
	/// <summary>
	/// There are eleven waits of 0.15 s, so the blinking and the no-damage window last 1.65 s.
	/// </summary>
	IEnumerator Blink ()
	{
	    micyRenderer.enabled = false;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = true;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = false;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = true;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = false;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = true;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = false;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = true;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = false;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = true;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = false;
		yield return new WaitForSeconds (0.15f);
	    micyRenderer.enabled = true;
		canBeTouched = true;
	}
	
	IEnumerator changeLevel (string nameLevel, float speed = 2f)
	{
		mM.ChangeMusic(0);
		sceneM.StartFade(new Color(1f, 1f, 1f, 1f), speed);
	    yield return new WaitForSeconds (speed);
		Application.LoadLevel(nameLevel);
	}
}
