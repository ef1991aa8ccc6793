/*
 * Trigger zone that sends the player its enter and exit messages and, when NoGravity is set, turns
 * gravity off for whatever Rigidbody enters and back on when it leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class GreenLiquid : MonoBehaviour
{
    public bool NoGravity;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {
            collisionInfo.gameObject.SendMessage("GlueGlueMicy", false);
        }

        if (NoGravity)
        {
            collisionInfo.GetComponent<Rigidbody>().useGravity = false;
        }
    }

    public void OnTriggerExit(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {
            collisionInfo.gameObject.SendMessage("UnglueMicy", false);
        }

        if (NoGravity)
        {
            collisionInfo.GetComponent<Rigidbody>().useGravity = true;
        }
    }
}
