/*
 * The large bumper. Like the small one, it launches colliders along its flattened forward axis
 * with a random sound. It also accepts objects tagged BumpingAble, and these bypass the animation
 * cooldown.
 */
using UnityEngine;

public class W2_BumperBig : MonoBehaviour {
	
	Vector3 puissance;
	public float coeffForce;
    
    private AudioClip[] SFXSound;
    
    void Start()
    {
        SFXSound = new AudioClip[5];
        SFXSound[0] = Resources.Load("bumper5", typeof(AudioClip)) as AudioClip;
        SFXSound[1] = Resources.Load("bumper1", typeof(AudioClip)) as AudioClip;
        SFXSound[2] = Resources.Load("bumper2", typeof(AudioClip)) as AudioClip;
        SFXSound[3] = Resources.Load("bumper3", typeof(AudioClip)) as AudioClip;
        SFXSound[4] = Resources.Load("bumper4", typeof(AudioClip)) as AudioClip;
    }
    void OnTriggerEnter(Collider other)
    {
    
        // Le deuxieme test est pour le retour du vortex

        if ((other.tag == "Player" && !transform.parent.animation.isPlaying) || other.tag == "BumpingAble")
        {


			// For a BumpingAble object, this restarts BounceBig even if it is already playing.
			transform.parent.animation.Play("BounceBig");
            
            // Picks one of the five clips; a Random.value of exactly 1 wraps to index 0.
            int i = (int) (Random.value * 5) % 5;
            audio.PlayOneShot(SFXSound[i]);
            Vector3 shockTrajectoire = transform.forward.normalized;
            // The launch speed is coeffForce times the length of forward's XY part, because the
            // vector isn't normalised after z is removed.
            puissance = new Vector3(shockTrajectoire.x,shockTrajectoire.y,0);
			// Both accepted tags need a Rigidbody on the other collider, because its velocity and
			// spin are set directly.
			other.rigidbody.angularVelocity = new Vector3 (other.rigidbody.angularVelocity.x /3, other.rigidbody.angularVelocity.y /3, other.rigidbody.angularVelocity.z /3);
			
			other.rigidbody.velocity = puissance*coeffForce;
           
        }

    }
	
	
	
}
