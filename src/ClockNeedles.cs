using UnityEngine;

public class ClockNeedles : MonoBehaviour {

	// Degrees per second around z.
	public float speed = 30f;

	void Update(){
		transform.Rotate(new Vector3(0f, 0f, speed*Time.deltaTime));
	}
}
