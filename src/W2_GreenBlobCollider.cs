/*
 * Glues the player when it enters the blob's trigger.
 */
using UnityEngine;

public class W2_GreenBlobCollider : MonoBehaviour {
	
	[SerializeField]
    private MicyRollGameplay mrGameplayScript;

    void Start()
    {
        // Start replaces the inspector reference with the Player-tagged object's MicyRollGameplay.
        mrGameplayScript = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplay>();
    }

    void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {

            mrGameplayScript.GlueGlueMicy(true);

        }
    }
}
