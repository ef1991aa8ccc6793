/*
 * Glues the player while it is inside this object's trigger. Entering calls GlueGlueMicy on the
 * player-tagged MicyRollGameplay, and leaving calls UnglueMicy, which leaves a permanent glue in
 * place.
 */
using UnityEngine;

public class Blob : MonoBehaviour
{
    public bool NoGravity;
    MicyRollGameplay playerScript;
    
    void Start()
    {
        playerScript = GameObject.FindWithTag("Player").GetComponent<MicyRollGameplay>();
    }

    void OnTriggerEnter(Collider collisionInfo)
    {
        

            if (collisionInfo.gameObject.tag == "Player")
            {
				playerScript.GlueGlueMicy();
            }
        

        
    }

    
    void OnTriggerExit(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {
	        playerScript.UnglueMicy();
        }
    }
}
