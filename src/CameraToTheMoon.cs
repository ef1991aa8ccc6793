/*
 * Drives the camera for the flight to the moon. Start caches the player, its MicyToTheMoon script
 * and the Moon's MoonBecomingBig script, then plays the "CameraIntro" animation. EndOfIntro turns
 * on the shake, launches the player and starts the moon growing. Each Update keeps the camera 2.4
 * units behind the player on z at the shaken x and y. Once the camera's z reaches 1400, or after
 * MicyDied, it stops following and calls Land on every frame.
 */
using UnityEngine;

public class CameraToTheMoon : MonoBehaviour {

	private GameObject micyPlayer;
	
	float xPos;
	float yPos;
	
	float zOffset   = 2.4f;
	
	private MicyToTheMoon micyScript;
	private MoonBecomingBig moonscript;
	
	private bool allowShakingCamera;
	
	private float xTimeToGoShake;
	private float yTimeToGoShake;
	private float xRandom;
	private float yRandom;
	private float xInstant;
	private float yInstant;
	private float xTimeSnap;
	private float yTimeSnap;
	
	private bool hasMicyDied;
	
	void Start(){
		micyPlayer = GameObject.FindWithTag("Player");
		xPos = transform.position.x;
		yPos = transform.position.y;
		micyScript = micyPlayer.GetComponent<MicyToTheMoon>();
		moonscript = GameObject.Find("Moon").GetComponent<MoonBecomingBig>();
		animation.Play("CameraIntro");
	}
	
	
	void Update(){
		
		
		// Shake camera
		
		if (allowShakingCamera){
			// A new random target is picked once the time of the step toward the old one is over.
			if(Time.time-xTimeSnap >= xTimeToGoShake){
				// The step toward a new target lasts 0.02 to 0.06 s, and the target lies between
				// -0.01 and 0.01 as an absolute coordinate, so the shake stays close to x = 0 and
				// y = 0.
				xTimeToGoShake = Random.value*0.04f+0.02f;
				xRandom = Random.value*0.02f-0.01f;
    			xInstant = transform.position.x;
				xTimeSnap = Time.time;
			}
			if(Time.time-yTimeSnap >= yTimeToGoShake){
				yTimeToGoShake = Random.value*0.04f+0.02f;
				yRandom = Random.value*0.02f-0.01f;
    			yInstant = transform.position.y;
				yTimeSnap = Time.time;
			}
			// The fraction of the step that has passed is clamped by Lerp, so if a frame comes
			// late the camera simply stops on the target.
			xPos = Mathf.Lerp(xInstant, xRandom, (Time.time-xTimeSnap)/xTimeToGoShake);
			yPos  = Mathf.Lerp(yInstant, yRandom, (Time.time-yTimeSnap)/yTimeToGoShake);
		}
		
		
		if(transform.position.z < 1400f && !hasMicyDied)
			transform.position =  new Vector3(xPos, yPos, (micyPlayer.transform.position.z - zOffset));
		else
			micyScript.Land();
		
	}
	
	public void EndOfIntro(){
		allowShakingCamera = true;
		micyScript.Launch();
		moonscript.StartEnlarge();
	}
	
	public void MicyDied(){
		hasMicyDied = true;
	}
}
