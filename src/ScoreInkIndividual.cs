/*
 * One score mark. CountMe shows the cheese texture, plays the object's animation and spawns the
 * particle effect 50 units lower on z. AlreadyScored shows the other texture.
 */
using UnityEngine;

public class ScoreInkIndividual : MonoBehaviour
{
    public Texture2D CheeseMaterial;
    public Texture2D SemiTexture;
    public ParticleSystem ps;


    public void CountMe()
    {
        renderer.material.mainTexture = CheeseMaterial;
        animation.Play();
        Instantiate(ps, new Vector3(transform.position.x, transform.position.y, transform.position.z-50f), Quaternion.identity);
    }

    public void AlreadyScored()
    { 
     renderer.material.mainTexture = SemiTexture;
    }
}
