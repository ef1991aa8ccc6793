/*
 * On every frame, reads the device accelerometer, turns it into x and y values in -1..1, and
 * passes them to MicyToTheMoon.ComputePosition as direct input.
 */
using UnityEngine;

public class InputManagerToTheMoon : MonoBehaviour {

	private MicyToTheMoon micyScript;
	private float gyroValueX;
	private float gyroValueY;
	private  float gyroCoeff = 3.0f;
	
	// Use this for initialization
	void Start () {
		micyScript = GameObject.FindWithTag("Player").GetComponent<MicyToTheMoon>();
	}
	
	// Update is called once per frame
	void Update () {
		GyroGameplay();
		micyScript.ComputePosition(gyroValueX, gyroValueY, true);
	}
	
	void PCGameplay ()
	{
		// Q or A gives -1 and D gives 1, with the left keys winning if both are held. No key gives
		// 0.
		if(Input.GetKey(KeyCode.Q) || Input.GetKey(KeyCode.A)){
			gyroValueX = -1;
		} else if (Input.GetKey(KeyCode.D)){
			gyroValueX = 1;
		} else {
			gyroValueX = 0;
		}
		if(Input.GetKey(KeyCode.Z) || Input.GetKey(KeyCode.W)){
			gyroValueY = 1;
		} else if (Input.GetKey(KeyCode.S)){
			gyroValueY = -1;
		} else {
			gyroValueY = 0;
		}
	}
	void GyroGameplay (){
		// The axes are crossed, so tilt along the device's y axis steers x and tilt along its x
		// axis steers y.
		gyroValueX = - Input.acceleration.y;
		gyroValueY = Input.acceleration.x;
		// With a gain of 3, a tilt of 0.2 g gives 0.6, and anything beyond 1/3 g clamps to ±1.
		gyroValueX = gyroValueX*gyroCoeff;
		gyroValueX = Mathf.Clamp(gyroValueX, -1f, 1f);
		gyroValueY = gyroValueY*gyroCoeff;
		gyroValueY = Mathf.Clamp(gyroValueY, -1f, 1f);
	}
}
