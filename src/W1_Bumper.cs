/*
 * Bounces the player upward with an instant impulse of 30 units and plays a sound.
 */
using UnityEngine;

public class W1_Bumper : MonoBehaviour {

	int YIntensityForce = 30 ;

    void OnCollisionEnter(Collision other)
    {
		
		if(other.gameObject.tag == "Player")
		{		
		
			// Impulse mode changes velocity by 30 divided by the player's mass in one step.
			other.rigidbody.AddForce(Vector3.up*YIntensityForce,ForceMode.Impulse);
           
             audio.Play();
		}
		
    }
	
	
	
}
