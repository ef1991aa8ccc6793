/*
 * Limits a rigidbody's speed to maxVelocity without changing its direction. Kinematic bodies are
 * left alone.
 */
using UnityEngine;

public class Limit3DSpeed : MonoBehaviour {
    public float maxVelocity = 15;

    void FixedUpdate()
    {

        limitSpeed();

    }

    void limitSpeed()
    {

        Vector3 velocity = rigidbody.velocity;
        float speed = velocity.magnitude;

        
        if ((speed > maxVelocity) && (rigidbody.isKinematic == false))
        {

            // Example: a speed of 20 with a maximum of 15 scales the velocity by 0.75.
            velocity *= maxVelocity / speed;

            rigidbody.velocity = velocity;
        }

    }
}
