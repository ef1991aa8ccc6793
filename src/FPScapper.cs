/*
 * Start has an empty body, so this component adds no behaviour.
 */
using UnityEngine;

public class FPScapper : MonoBehaviour {
	
	void Start () {
	}

}
