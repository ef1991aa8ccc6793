using UnityEngine;

/// <summary>
/// The level camera: follows the mouse in x and y, smoothed, and keeps the z it starts with.
/// </summary>
public class CameraGameplay : MonoBehaviour {

	public float smooth = 5f;
	Transform micy;
	float z;

	void Start(){
		micy = GameObject.FindWithTag("Player").transform;
		z = transform.position.z;
	}

	void LateUpdate(){
		float nX = Mathf.Lerp(transform.position.x, micy.position.x, smooth*Time.deltaTime);
		float nY = Mathf.Lerp(transform.position.y, micy.position.y, smooth*Time.deltaTime);
		transform.position = new Vector3(nX, nY, z);
	}

	public void setHeightCamera(){
		transform.position = new Vector3(transform.position.x, micy.position.y, z);
	}
}
