using UnityEngine;

public class GoldInk : MonoBehaviour {

	
	private Transform tr;
	public int GoldInkNumber; 
	private bool smallizeCommand = false ; 
	private float vitesseRotation = 1;
    public ParticleSystem emetteurParticules;
    private AudioClip SFXSound; 
		
		
	void Start () {
		tr = transform;
        SFXSound = Resources.Load("goldTint", typeof(AudioClip)) as AudioClip;
		
	}
	
	
	void FixedUpdate () {

		// On fait tourner le ogj autour de l'axe vertical 
		tr.RotateAroundLocal(Vector3.up, 1*Time.deltaTime * vitesseRotation);
		
		// Shrinks by 0.0005 per physics step on every axis; it stops once x is zero or below,
		// which may be slightly negative.
		if(this.smallizeCommand){
			if(this.transform.localScale.x > 0f){
				this.transform.localScale-= new Vector3(0.0005f,0.0005f,0.0005f);
			}
		}
	}
	
	void OnTriggerEnter (Collider other){
		// On detecte la collision avec Micy
        if (other.tag == "Player")
        {
              // PlayOneShot lets the sound finish even though the object shrinks away.
              audio.PlayOneShot(SFXSound);
            
              //On enregsitre le fait que le goldInk a eté recuperé
              PlayerPrefs.SetInt("GI"+GoldInkNumber, 3);

				//On le rétrécit et on coupe les particules
               smallizeCommand = true;
               emetteurParticules.Stop();
			   //On lui enleve son collider
			   collider.enabled = false;
        }
	}
	
}
