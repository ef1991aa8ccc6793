using UnityEngine;

public class MoonBecomingBig : MonoBehaviour {
	
	bool okToEnlarge;
	
	// Update is called once per frame
	void Update () {
		if(okToEnlarge)
			transform.localScale = transform.localScale*1.0008f;
	}
	
	public void StartEnlarge(){
		okToEnlarge = true;
	}
	
	public void MicyDied(){
		okToEnlarge = false;
	}
}
