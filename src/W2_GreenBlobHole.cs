/*
 * A hole in the blob. Entering it unglues the player and leaving it glues them again, so the
 * player moves freely only inside the hole.
 */
using UnityEngine;

public class W2_GreenBlobHole : MonoBehaviour {
	
	[SerializeField]
    private MicyRollGameplay mrGameplayScript;

    void Start()
    {
        mrGameplayScript = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplay>();
    }

    void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {

            mrGameplayScript.UnglueMicy(true);

        }
    }

    void OnTriggerExit(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {

            // Leaving the hole glues the player again even if they leave it away from the blob.
            mrGameplayScript.GlueGlueMicy(true);

        }
    }
}
