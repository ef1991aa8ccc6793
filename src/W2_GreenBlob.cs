/*
 * Slides the blob right at 1.3 units per second until its x reaches 1. It stops while the game is
 * paused.
 */
using UnityEngine;

public class W2_GreenBlob : MonoBehaviour {
	private bool isPause;
	
	void Update (){
		if(!isPause){
			// Example: starting at x = −12, it reaches the limit after about 10 s of unpaused
			// play.
			if(transform.position.x < 1f){
				transform.position += new Vector3(1.3f*Time.deltaTime,0f,0f);
			}
		}
	}
	

    public void OnPauseGame()
    {
        isPause = true;
    }

    public void OnResumeGame()
    {
        isPause = false;
    }
}
