/*
 * Moves the player on the flight to the moon. After Launch it plays a sound and moves forward on z
 * at 20 units/s, taking x and y from ComputePosition. After Land it adds a further 60 units/s.
 * ComputePosition maps input in -1..1 to x ±1.69 and y ±1.15.
 */
using UnityEngine;

public class MicyToTheMoon : MonoBehaviour {
	
	float Xpos;
	float Ypos;
	
	float oldXpos;
	float oldYpos;
	float lastXchange;
	float lastYchange;
	
	bool hasLaunched;
	bool timeToLand;
	
	public AudioSource audio1;
	
	void Start () {
	    Xpos = transform.position.x;
	    Ypos = transform.position.y;
	}
	
	void Update () {
		if(hasLaunched)
			transform.position = new Vector3(Xpos, Ypos, transform.position.z+(20*Time.deltaTime));
		if(timeToLand)
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z+(60*Time.deltaTime));
	}
	
	public void Launch(){
		hasLaunched = true;
		audio1.Play();
	}
	
	public void Land(){
		timeToLand = true;
	}
	
	public void ComputePosition (float posX, float posY, bool isTactile)
	{
		if(isTactile){
			Xpos = posX*1.69f;
	    	Ypos = posY*1.15f;
		} else {
			if(posX != oldXpos) {
				lastXchange = Time.time;
			}
			if(posY != oldYpos) {
				lastYchange = Time.time;
			}
			// The Lerp fraction is the number of seconds since that input last changed, so the
			// position reaches the target 1 s after a change. Input that stays the same pins it
			// there.
			Xpos = Mathf.Lerp(transform.position.x, posX*1.69f, Time.time-lastXchange);
			Ypos = Mathf.Lerp(transform.position.y, posY*1.15f, Time.time-lastYchange);
			oldXpos = posX;
			oldYpos  = posY;
		}
	}
}
