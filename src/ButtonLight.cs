/*
 * Swaps a tk2dSprite between on and off sprite IDs, using either the main pair or a second pair of
 * IDs.
 */
using UnityEngine;

public class ButtonLight : MonoBehaviour {

    public int spriteID2_ON;
    public int spriteID_ON;

    public int spriteID2_OFF;
    public int spriteID_OFF;

    private tk2dSprite thisSprite;


	// Use this for initialization
	void Start () {
        thisSprite = GetComponent<tk2dSprite>();
	}

    public void LightButton(bool alternative = false)
    {
        // A sprite already showing the second off ID lights with the second on ID even when
        // alternative is false; UnLightButton has no such check, so its caller chooses the pair.
        if (alternative || thisSprite.spriteId == spriteID2_OFF)
        {
            thisSprite.spriteId = spriteID2_ON; 
        }
        else
        {
            thisSprite.spriteId = spriteID_ON;
        }
        
    }
    public void UnLightButton(bool alternative = false)
    {
        if (alternative)
        {
            thisSprite.spriteId = spriteID2_OFF;
        }
        else
        {
            thisSprite.spriteId = spriteID_OFF;
        }
    }
	
}
