/*
 * Keeps its object across level loads and plays, pauses or resumes its AudioSource with
 * musics[musicNumber].
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public AudioClip[] musics;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	public void ChangeMusic(int musicNumber){
		audio.clip = musics[musicNumber];
		audio.Play();
	}

	public void pauseGame(){
		audio.Pause();
	}

	public void resumeGame(){
		audio.Play();
	}
}
