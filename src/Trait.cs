/*
 * Aim line for a launch. Each frame it draws from the player toward the last finger position,
 * capped at 3.5 units, and SendPowerToMicy turns that vector, times 2.58, into a Jump on the
 * player. In the scene named Moon the jump goes to MicyRollGameplayMoon instead. After a launch or
 * a cancel, the InputManager is told the trait is free and this object is destroyed.
 */
using UnityEngine;

public class Trait : MonoBehaviour
{
    float TraitLongueurMax = 3.5f;

    MicyRollGameplay gameplayMicyScript;
    MicyRollGameplayMoon gameplayMicyScriptMoon;
    GameObject micy;
    Vector2 posPlayer;
    /// <summary>
    /// Stays at zero until setPositionFinger is first called, so until then the line aims at the
    /// world origin.
    /// </summary>
    Vector3 posfingers;
    
    CheeseManager cm;
    InputManager im;
    LineRenderer lineRenderer;
    MicyStateMachine micystatemachinescript;

    Vector2 vectorTrait;

    float sendPowerX;
    float sendPowerY;

    float coeffForce = 2.58f;
    bool isLevelMoon;

    void Start()
    {

        if (Application.loadedLevelName == "Moon")
        {
            isLevelMoon = true;
        }

        if (isLevelMoon)
        {
            gameplayMicyScriptMoon = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplayMoon>();            
        }
        gameplayMicyScript = GameObject.FindGameObjectWithTag("Player").GetComponent<MicyRollGameplay>();
        micy = GameObject.FindWithTag("Player");
        lineRenderer = GetComponent<LineRenderer>();
        cm = GameObject.FindWithTag("Manager").GetComponent<CheeseManager>();        
        micystatemachinescript = GameObject.FindWithTag("Player").GetComponent<MicyStateMachine>();
        im = GameObject.FindWithTag("Manager").GetComponent<InputManager>();
    }

    void Update()
    {
        posPlayer = micy.transform.position;

        vectorTrait = new Vector2(posfingers.x - posPlayer.x, posfingers.y - posPlayer.y);
        if (vectorTrait.magnitude > TraitLongueurMax)
        {
            // A finger 5 units away is cut back to 3.5 in the same direction, so the launch is at
            // most 3.5*2.58, about 9 units.
            vectorTrait = vectorTrait.normalized * TraitLongueurMax;
        }

        lineRenderer.SetWidth(0.5f, 0.5f);
        lineRenderer.SetPosition(0, posPlayer);
        lineRenderer.SetPosition(1, new Vector3(posPlayer.x + vectorTrait.x, posPlayer.y + vectorTrait.y, 0f));

    }

    public void setPositionFinger(Vector3 fingerPosition)
    {
        posfingers = fingerPosition;
    }

    public void CancelTrait()
    {
        im.setFreeTrait();
        Destroy(this.gameObject);
    }

    public void SendPowerToMicy()
    {
        // If the aim adds to horizontal speed, a quarter of the current x velocity is kept;
        // otherwise x is replaced. With velocity.x 4 and aim x 2, |6| > |4|, so x becomes 4/4 +
        // 2*2.58 = 6.16. Y is never additive.
        if (Mathf.Abs(micy.GetComponent<Rigidbody>().velocity.x + vectorTrait.x) > Mathf.Abs(micy.GetComponent<Rigidbody>().velocity.x))
        {
            if (isLevelMoon)
            {
                gameplayMicyScriptMoon.Jump(vectorTrait.x * coeffForce, vectorTrait.y * coeffForce, true, false);
            }
            else
            {
                gameplayMicyScript.Jump(vectorTrait.x * coeffForce, vectorTrait.y * coeffForce, true, false);
            }
            
        }
        else
        {
            if (isLevelMoon)
            {
                gameplayMicyScriptMoon.Jump(vectorTrait.x * coeffForce, vectorTrait.y * coeffForce, false, false);
            }
            else
            {
                gameplayMicyScript.Jump(vectorTrait.x * coeffForce, vectorTrait.y * coeffForce, false, false);
            }
            
        }

        cm.RemoveCheese();
        micystatemachinescript.jumpMicy();
        im.setFreeTrait();

        Destroy(this.gameObject);
    }
}
