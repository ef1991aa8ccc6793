/*
 * Moves the pause overlay's background, restart and exit buttons and score between a hidden
 * position at z -110 and a visible layout. Start hides them all, and Pause and Resume play the
 * HUDPauseIN and HUDPauseOUT animations. ShowPause and HidePause, which do the placing, are not
 * called from this class.
 */
using UnityEngine;

public class PauseHUD : MonoBehaviour
{
    GameObject exitButton;
    GameObject restartButton;
    GameObject background;
    GameObject score;
    
    void Start()
    {
		exitButton = GameObject.Find("HUDExit");
		restartButton = GameObject.Find("HUDRestart");
        background = GameObject.Find("PauseBackground");
        score = GameObject.Find("ScoreManager");

        background.transform.localPosition = new Vector3(0f, 0f, -110f);
        restartButton.transform.localPosition = new Vector3(0f, 0f, -110f);
        exitButton.transform.localPosition = new Vector3(0f, 0f, -110f);
        score.transform.localPosition = new Vector3(score.transform.localPosition.x, 1.2f, -110f);

    }
    
    public void Pause()
    {
        animation.Play("HUDPauseIN");
    }
   
    public void Resume()
    {
        // The background is parked at once, before the out animation plays, since HidePause leaves
        // it where it is.
        background.transform.localPosition = new Vector3(0f, 0f, -110f);
        animation.Play("HUDPauseOUT");
    }

    void HidePause()
    {
        restartButton.transform.localPosition = new Vector3(0f, 0f, -110f);
        exitButton.transform.localPosition = new Vector3(0f, 0f, -110f);
        score.transform.localPosition = new Vector3(score.transform.localPosition.x, 0f, -110f);
    }

    void ShowPause()
    {
        background.transform.localPosition = new Vector3(0f, 0f, 5f);
        restartButton.transform.localPosition = new Vector3(-2f, -1.5f, 2f);
        exitButton.transform.localPosition = new Vector3(2f, -1.5f, 2f);
        score.transform.localPosition = new Vector3(score.transform.localPosition.x, 1.2f, 2f);
    }
    
}
