/*
 * Freezes a Rigidbody by saving its linear and angular velocity and making it kinematic. On resume
 * it restores both velocities and wakes the body.
 */
using UnityEngine;

public class RigidbodyPause : MonoBehaviour {

	Vector3 saveVelocity;
	Vector3 saveAngularVelocity;

	public void OnPauseGame() {
		saveVelocity = rigidbody.velocity;
		saveAngularVelocity = rigidbody.angularVelocity;
		rigidbody.isKinematic = true;
	}

	public void OnResumeGame() {
		rigidbody.isKinematic = false;
		rigidbody.velocity = saveVelocity;
		rigidbody.angularVelocity = saveAngularVelocity;
		rigidbody.WakeUp();
	}

}
