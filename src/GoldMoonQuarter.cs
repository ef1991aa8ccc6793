/*
 * A rotating collectible moon quarter. When the player touches it, it plays a chime, stores 1
 * under "GM" plus its number, stops its particles and starts shrinking. Its collider stays
 * enabled, so touching it again replays the sound and rewrites the key.
 */
using UnityEngine;

public class GoldMoonQuarter : MonoBehaviour {

	
	private Transform tr;
	public int GoldMoonNumber; 
	private bool smallizeCommand = false ; 
	private float vitesseRotation = 1;
    public ParticleSystem emetteurParticules;
    private AudioClip SFXSound;
		
		
	void Start () {
		tr = transform;
        SFXSound = Resources.Load("goldTint", typeof(AudioClip)) as AudioClip;
		
	}
	
	
	void FixedUpdate () {

		// Rotation
		tr.RotateAroundLocal(Vector3.up, 1*Time.deltaTime * vitesseRotation);
		
		//Retrecissement
		if(this.smallizeCommand){
			// Each fixed step takes 0.0005 off every axis until x is no longer positive. A scale
			// of 1 takes 2000 steps, or 40 s at a 0.02 s fixed step. The last step can push the
			// scale slightly below zero.
			if(this.transform.localScale.x > 0f){
				this.transform.localScale-= new Vector3(0.0005f,0.0005f,0.0005f);
			}
		}
	}
	
	void OnTriggerEnter (Collider other){
		// On detecte la collision avec Micy
        if (other.tag == "Player")
        {
              audio.PlayOneShot(SFXSound);
              PlayerPrefs.SetInt("GM"+GoldMoonNumber, 1);
              smallizeCommand = true;
               emetteurParticules.Stop();  	
		}
	}
	
}
