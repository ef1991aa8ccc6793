/*
 * Trigger zone that, on every physics step an object stays inside, pushes it along the zone's own
 * up axis times coeffDirection, with separate strengths for the player and other Rigidbodies, and
 * can suspend their gravity while inside.
 */
using System;
using UnityEngine;

[Serializable]
public class Wind : MonoBehaviour
{
    public float WindSpeed;
    public float WindSpeedHard;
    /// <summary>
    /// Set to -1 to blow the opposite way along the zone's up axis.
    /// </summary>
    public int coeffDirection = 1;
    public bool NoGravity;
    public int WindSpeedOtherThanPlayer = 350;

    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (NoGravity)
                other.GetComponent<Rigidbody>().useGravity = false;

            // A falling player gets an extra WindSpeedHard push straight up in world space, not
            // along the zone's axis.
            if (!(other.GetComponent<Rigidbody>().velocity.y >= 0))
                other.GetComponent<Rigidbody>()
                    .AddForce(WindSpeedHard * Vector3.up * Time.deltaTime * 50f, ForceMode.Force);
            // Inside physics callbacks Time.deltaTime is the fixed step, so at the default 0.02 s
            // the factor deltaTime times 50 is 1.
            other.GetComponent<Rigidbody>().AddForce(WindSpeed * transform.up * coeffDirection * Time.deltaTime * 50f,
                ForceMode.Force);
        }
        else if (other.GetComponent<Rigidbody>())
        {
            // OnTriggerExit gives gravity back, to these bodies as to the player.
            if (NoGravity)
                other.GetComponent<Rigidbody>().useGravity = false;

            other.GetComponent<Rigidbody>()
                .AddForce(WindSpeedOtherThanPlayer * transform.up * coeffDirection * Time.deltaTime * 50f,
                    ForceMode.Force);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (NoGravity)
                other.GetComponent<Rigidbody>().useGravity = false;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" || other.GetComponent<Rigidbody>())
        {
            if (NoGravity)
                other.GetComponent<Rigidbody>().useGravity = true;
        }
    }
}
