/*
 * A rotating cheese that can be collected again and again, but only while the CheeseManager count
 * is zero. Collecting it raises the count to 1, and AddCheese then greys every respawnable cheese.
 * When RemoveCheese brings the count back to 0, every respawnable cheese gets its normal texture
 * back and plays a pop sound. The cheese stays visible and its collider stays active, so the count
 * check alone decides whether a touch counts.
 */
using UnityEngine;

public class CheeseRespawnable : MonoBehaviour {

	private CheeseManager  leCheeseManager;
	private Transform tr;
	private MicyStateMachine micystatemachinescript ; 
	public Texture2D CheeseMaterial;
	public Texture2D greyCheeseMaterial;
	private float vitesseRotation = 2;
	private AudioClip polpSound; 
	
	
	void Start () {
		leCheeseManager = GameObject.Find("Manager").GetComponent<CheeseManager>();
		tr = transform;
		micystatemachinescript= GameObject.Find("Player").GetComponent<MicyStateMachine>(); // On récupère le script de Micy
        polpSound = Resources.Load("polp", typeof(AudioClip)) as AudioClip;
	}
	
	
	void FixedUpdate () {

		// On fait tourner le ogj autour de l'axe vertical 
		tr.RotateAroundLocal(Vector3.up, 1*Time.deltaTime * vitesseRotation);
		
	}
	
	void OnTriggerEnter (Collider other){
		// On detecte la collision avec Micy
		if(other.tag == "Player"){
			// A grey cheese is still touchable, so this check is what stops it from being eaten a
			// second time.
			if(leCheeseManager.howManyCheeses() < 1 ){
                audio.Play();
				leCheeseManager.AddCheese();
				micystatemachinescript.eatMicy();
                // AddCheese has already greyed all respawnable cheeses, this one included, so this
                // call repeats that change.
                Unspawn();
				
			}
		}
		
	}
	
	public void Respawn(){
		renderer.material.mainTexture = CheeseMaterial;
        audio.PlayOneShot(polpSound);
    }
	
	public void Unspawn(){
		renderer.material.mainTexture = greyCheeseMaterial;
	
	}
	
}
