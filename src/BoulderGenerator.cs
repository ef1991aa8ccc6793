/*
 * Keeps every slot of boulderInstances occupied: an empty slot gets a new prefab launched upward
 * from a random X, and one that falls below altitudeKill is destroyed, so the slot reads null and
 * is refilled on a later step.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class BoulderGenerator : MonoBehaviour
{
    public GameObject prefab;
    public int altitudeKill;
    public int InsPosY;
    public int Force1;
    public int Force2;
    public float InitPosXRange = 32;
    public float InitPosXOffset;
    private float randomPosX;
    private float randomForce;
    public GameObject[] boulderInstances;

    public void FixedUpdate()
    {
        for (int i = 0; i < boulderInstances.Length; i++)
        {
            if (boulderInstances[i] == null)
            {
                randomPosX = Random.value * InitPosXRange + InitPosXOffset;
                // Force2 is the minimum impulse and Force1 the spread, so Force1 10 with Force2 5
                // gives an upward impulse from 5 to 15.
                randomForce = Random.value * Force1 + Force2;
                boulderInstances[i] =
                    Instantiate(prefab, new Vector3(randomPosX, InsPosY, 0f),
                        Quaternion.identity) as GameObject;
                boulderInstances[i].GetComponent<Rigidbody>().AddForce(new Vector3(0f, randomForce, 0f), ForceMode.Impulse);
            }
            else if (boulderInstances[i].transform.position.y < altitudeKill)
            {
                Destroy(boulderInstances[i]);
            }
        }
    }
}
