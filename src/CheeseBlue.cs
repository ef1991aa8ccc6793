using UnityEngine;

public class CheeseBlue : MonoBehaviour {

	
	private Transform tr;
    public Vector3 positionTeleport;
	private float vitesseRotation = 2;
		
		
	void Start () {
		tr = transform;
	}
	
	
	void FixedUpdate () {

		// On fait tourner le ogj autour de l'axe vertical 
		tr.RotateAroundLocal(Vector3.up, 1*Time.deltaTime * vitesseRotation);
		
	}
	
	/// <summary>
	/// Moves the player to positionTeleport; nothing is counted or destroyed, so the cheese can be
	/// used again.
	/// </summary>
	void OnTriggerEnter (Collider other){
		// On detecte la collision avec Micy
		if(other.tag == "Player"){
            other.transform.position = positionTeleport;
            // Both velocities are cleared so the player arrives at rest instead of keeping the old
            // momentum.
            other.rigidbody.velocity = Vector3.zero;
            other.rigidbody.angularVelocity = Vector3.zero;
            // The main camera is moved to the same point so it does not trail across the level.
            Camera.main.transform.position = positionTeleport;
		}
		
	}
	
}
