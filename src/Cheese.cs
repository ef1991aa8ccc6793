using UnityEngine;
using System.Collections;

public class Cheese : MonoBehaviour {

	private CheeseManager  leCheeseManager;
	private Transform tr;
	private MicyStateMachine micystatemachinescript ; 
	private float vitesseRotation = 2;
	
	
	void Start () {
		leCheeseManager = GameObject.Find("Manager").GetComponent<CheeseManager>();
		tr = transform;
		micystatemachinescript= GameObject.Find("Player").GetComponent<MicyStateMachine>(); // On récupère le script de Micy
	}
	
	
	void FixedUpdate () {

		// On fait tourner le ogj autour de l'axe vertical 
		tr.RotateAroundLocal(Vector3.up, 1*Time.deltaTime * vitesseRotation);
		
	}
	
	void OnTriggerEnter (Collider other){
		// On detecte la collision avec Micy, seulement si le fromage est encore visible
		if(other.tag == "Player" && renderer.enabled){
            // The renderer check lets only the first touch count, since the object stays alive for
            // two seconds after pickup.
            audio.Play();
			leCheeseManager.AddCheese();
			micystatemachinescript.eatMicy();
			// On le detruit une fois le son joué
			StartCoroutine("destroyInk");
			// Hiding the renderer both makes the cheese vanish at once and blocks any further
			// pickup while the sound plays.
			renderer.enabled = false;
		}
		
	}
	
	/// <summary>
	/// The two second wait keeps the object, and so its AudioSource, alive until the pickup sound
	/// finishes.
	/// </summary>
	IEnumerator destroyInk(){
		yield return new WaitForSeconds(2.0f);
		Destroy(gameObject);
	}
	
}
