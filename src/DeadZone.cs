/*
 * Kills the player through MicyRollGameplay when it enters this trigger.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {
	
	private MicyRollGameplay mrg;
	
	void Start () {
		
		mrg = GameObject.FindWithTag("Player").GetComponent<MicyRollGameplay>();
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player")
		{
			mrg.killMicy();	
		}
		
		
	}

}
