using UnityEngine;

/// <summary>
/// The level camera: follows the mouse in x and y, smoothed, and keeps its own z.
/// </summary>
public class CameraGameplay : MonoBehaviour {

	public float smooth = 5f;
	Transform micy;

	void Start(){
		micy = GameObject.FindWithTag("Player").transform;
	}

	void LateUpdate(){
		float nX = Mathf.Lerp(transform.position.x, micy.position.x, smooth*Time.deltaTime);
		float nY = Mathf.Lerp(transform.position.y, micy.position.y, smooth*Time.deltaTime);
		transform.position = new Vector3(nX, nY, transform.position.z);
	}

	public void setHeightCamera(){
		transform.position = new Vector3(transform.position.x, micy.position.y, transform.position.z);
	}
}
