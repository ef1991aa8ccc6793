/*
 * Sets every state on this object's Animation to speed 0 when the game pauses and back to 1 when
 * it resumes.
 */
using UnityEngine;

public class AnimationPause : MonoBehaviour {

	
	public void OnPauseGame(){
		foreach(AnimationState state in animation){
			state.speed = 0;
		}
	}
	
	public void OnResumeGame(){
		foreach(AnimationState state in animation){
			state.speed = 1;
		}
	}
}
