/*
 * A level exit that passes its bonus flag and its own x and y position to
 * MicyStateMachine.endLevel.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	private MicyStateMachine msm;
    public bool isBonus = false;

	void Start () {
        msm = GameObject.FindWithTag("Player").GetComponent<MicyStateMachine>();
	}
	
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            msm.endLevel(isBonus, transform.position.x, transform.position.y);
        }

    }
}
