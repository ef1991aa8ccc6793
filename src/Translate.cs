/*
 * Moves its object by velocity times the frame time, every frame.
 */
using UnityEngine;

public class Translate : MonoBehaviour {

	// Units per second.
	public Vector3 velocity;

	void Update(){
		transform.position += velocity*Time.deltaTime;
	}
}
