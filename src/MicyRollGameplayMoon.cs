/*
 * Rolls the player as a rigidbody around gravity that pulls toward the world origin. Start sets
 * drag and mass, then snaps the body to the surface found by a 5-unit upward raycast and stores
 * that point as the respawn position. Each FixedUpdate turns off Unity's gravity, applies the pull
 * toward the origin, wakes the body and checks the ground along the pull within 0.43. It then caps
 * the speed. The Roll methods push along the surface tangent, and the Jump, Pause/Resume and brake
 * methods change the velocity or drag directly. Touching "TriggerEnd1" lowers the speed cap to
 * 3.5.
 */
using UnityEngine;

public class MicyRollGameplayMoon : MonoBehaviour {

	// Test if Micy Touch the Ground or not

	bool isGrounded;
	float raycastSizeGroundDetect = 0.43f;
	Vector3 startPosition;
	
	// Speed in the world

	float speedCoeff = 600f;
	float MicySpeedAir = 300f;
	Vector3 gravityDirection;
	
	// Physics params

	float AngularDrag = 0.8f;
	float Mass = 1.8f;
	Vector3 saveVelocity;
	Vector3 saveAngularVelocity;
	
	CheeseManager cm;
	
	float maxVelocity = 20.0f;
		
	void Start () {
		rigidbody.angularDrag = AngularDrag;
	    rigidbody.mass = Mass;
		cm = GameObject.FindWithTag("Manager").GetComponent<CheeseManager>();
		// Raycast to know where is the ground at Micy's start position
		RaycastHit hit;
	    if (Physics.Raycast(transform.position, new Vector3(0f, 1f, 0f), out hit,5f)) {
		    // If the hit is at y = 3 and the scale's y is 0.8, the centre goes to 3 - 0.4 + 0.02 =
		    // 2.62.
		    transform.position = new Vector3(transform.position.x, (hit.point.y - (transform.localScale.y/2))+0.02f, transform.position.z);
		}
		startPosition = transform.position;
	}
	
	void FixedUpdate () {
		
		// Be sure Micy can move freely
		
	    rigidbody.useGravity = false;
		
		// Apply physics 
		
		ApplyGravity();
		
		// Wake up physics
		
		if (rigidbody.IsSleeping())
			rigidbody.WakeUp();
		
		// Ground Check
		
		RaycastHit hit;
		if (Physics.Raycast(transform.position, gravityDirection, out hit, raycastSizeGroundDetect)) {
		    isGrounded = true;
		} else {
		    isGrounded = false;
		}
		
		limitSpeed();
	}

	void OnTriggerEnter(Collider other){
		if(other.name == "TriggerEnd1"){
			changeMaxSpeed();
		}
	}
	
	// Rolling Functions
	
	public void RollLeft (float magnitude = 1f)
	{
		// Rotating by -90° about z maps (x, y) to (y, -x). With gravity (0, -1, 0), that gives
		// (-1, 0, 0). Acceleration mode on the ground ignores mass, while Force mode in the air is
		// divided by the mass of 1.8.
		Vector3 surfaceDirection = Quaternion.Euler(0, 0, -90) * gravityDirection;
		if (isGrounded){
			rigidbody.AddForce((speedCoeff * surfaceDirection) * Time.deltaTime * magnitude, ForceMode.Acceleration);
		} else {
			rigidbody.AddForce((MicySpeedAir * surfaceDirection) * Time.deltaTime * magnitude, ForceMode.Force);
		}
	}

	public void RollRight (float magnitude = 1f)
	{
		Vector3 surfaceDirection = Quaternion.Euler(0, 0, -90) * gravityDirection;
		if (isGrounded){
			rigidbody.AddForce(-(speedCoeff * surfaceDirection) * Time.deltaTime * magnitude, ForceMode.Acceleration);
		} else {
			rigidbody.AddForce(-(MicySpeedAir * surfaceDirection) * Time.deltaTime * magnitude, ForceMode.Force);
		}
	}

	public void Jump (float traitX, float traitY, bool isAdditiveX = false, bool isAdditiveY = false)
	{
		float x;
		float y;
		if (isAdditiveX){
			// Additive mode keeps a quarter of the current velocity. With a velocity of 8 and a
			// trait of 2, x becomes 4. z is always set to 0.
			x = (rigidbody.velocity.x/4) + traitX;
		} else {
			x = traitX;
		}
		if (isAdditiveY){
			y = (rigidbody.velocity.y/4) + traitY;
		} else {
			y = traitY;
		}
		rigidbody.velocity = new Vector3(x, y, 0);
	}


	// Gravity functions
	
	private void ApplyGravity ()
	{
		// The pull is toward the world origin, so at (0, 5, 0) it is (0, -1, 0). At the origin
		// itself the normalized vector is zero and there is no pull.
		gravityDirection = -transform.position.normalized;
		rigidbody.AddForce(gravityDirection * 10f, ForceMode.Force);
	}

	// Micy Die ? Back to Zero

	public void killMicy()
	{
		// Respawning puts the body back at the start position, removes a cheese through
		// CheeseManager, clears all motion and rotation, and destroys one object tagged "Trait" if
		// one exists.
		transform.position = startPosition;
		cm.RemoveCheese();
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.rotation = Quaternion.identity;
		GameObject trait = GameObject.FindWithTag("Trait");
		if (trait != null)
			Destroy(trait);
	}

	public void limitSpeed(){
		float speed = rigidbody.velocity.magnitude;
		// This rescales the velocity to exactly the cap and keeps its direction. A speed of 25
		// becomes 20 through a factor of 0.8. The cap is skipped while paused, since the body is
		// kinematic then.
		if (speed > maxVelocity && !rigidbody.isKinematic)
			rigidbody.velocity *= (maxVelocity/speed);
	}
	
//	 PAUSE AND RESUME GAMEPLAY
	
	public void Pause ()
	{
		saveVelocity = rigidbody.velocity;
		saveAngularVelocity = rigidbody.angularVelocity;
		// Velocities are saved before the body becomes kinematic, so Resume can restore them.
		rigidbody.isKinematic = true;
	}

	public void Resume ()
	{
		// The body is made non-kinematic first, so the restored velocities take effect.
		rigidbody.isKinematic = false;
		rigidbody.velocity = saveVelocity;
		rigidbody.angularVelocity = saveAngularVelocity;
		rigidbody.WakeUp();
	}
	
	public void BrakeMicy(){
		// Drag only goes up on the ground, while UnbrakeMicy always resets it to 0.
		if(isGrounded)
			rigidbody.drag = 3.0f;
	}
	public void UnbrakeMicy(){
		rigidbody.drag = 0.0f;
	}
	
	private void changeMaxSpeed(){
		maxVelocity = 3.5f;
	}
}
