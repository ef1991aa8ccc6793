/*
 * A trigger bumper that launches the player along its forward axis, flattened onto the XY plane,
 * and plays one of five bumper sounds at random.
 */
using UnityEngine;

public class W2_Bumper : MonoBehaviour {
	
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

        // The parent's Bounce animation acts as a cooldown: touches are ignored while it is still
        // playing.
        if (other.tag == "Player" && !transform.parent.animation.isPlaying)
        {


            transform.parent.animation.Play("Bounce");
			// Random.value can be exactly 1; the modulo keeps the index within the five loaded clips.
			int i = (int)(Random.value * 5) % 5;
            audio.PlayOneShot(SFXSound[i]);
            Vector3 shockTrajectoire = transform.forward.normalized;
            // Z is dropped but the vector is not normalised again. Example: forward (0.6, 0, 0.8)
            // gives (0.6, 0, 0), so the launch speed is 0.6 × coeffForce.
            puissance = new Vector3(shockTrajectoire.x,shockTrajectoire.y,0);
			// Spin is cut to a third so the launch direction mostly decides the path.
			other.rigidbody.angularVelocity = new Vector3 (other.rigidbody.angularVelocity.x /3, other.rigidbody.angularVelocity.y /3, other.rigidbody.angularVelocity.z /3);
			
			// The velocity is replaced, not added to, so the incoming speed has no effect on the
			// bounce.
			other.rigidbody.velocity = puissance*coeffForce;
           
        }

    }
	
	
	
}
