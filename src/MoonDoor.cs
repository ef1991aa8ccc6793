/*
 * On Start, destroys each door part whose "GM" pref is 0. When all four prefs are exactly 1, it
 * removes both particle objects and disables the collider so the door can be passed.
 */
using UnityEngine;

public class MoonDoor : MonoBehaviour {

	public GameObject part1;
	public GameObject part2;
	public GameObject part3;
	public GameObject part4;
	
	public GameObject particles1;
	public GameObject particles2;
	
	void Start(){
		if(PlayerPrefs.GetInt("GM1") == 0)
			Destroy(part1);
		if(PlayerPrefs.GetInt("GM2") == 0)
			Destroy(part2);
		if(PlayerPrefs.GetInt("GM3") == 0)
			Destroy(part3);
		if(PlayerPrefs.GetInt("GM4") == 0)
			Destroy(part4);
		if(PlayerPrefs.GetInt("GM1") == 1 && PlayerPrefs.GetInt("GM2") == 1 && PlayerPrefs.GetInt("GM3") == 1 && PlayerPrefs.GetInt("GM4") == 1){
			Destroy(particles1);
			Destroy(particles2);
			collider.enabled = false;
		}
	}
	
}
