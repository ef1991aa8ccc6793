/*
 * Handles the end of a level and the moves between scenes. Start builds PlayerPrefs keys from the
 * inspector level names. For example, ThisLevel "A" gives "Ac" for the best score and "Agc" for
 * the designer's maximum, and NextLevel "B" gives the unlock flag "Bu". endOfLevel sets the unlock
 * flag and saves the score, then locks the UI into pause. The other public methods fade the screen
 * and load a scene through changeLevel.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	public string ThisLevel;
	public string NextLevel;
	public string NextLevelBonus;
	
	private string cheeseScorePPrefs;
	private string lvlUnlockedPPrefs;
    private string lvlBonusUnlockedPPrefs;
	
	private string refCheesesMax;
	private int cheeseScoreMax;

    private GameObject pauseButton ; 
	private CheeseManager cheeseManager ;
	private ButtonLight exitButtonScript ; 
    private PauseManager pm;
    private SceneManager sceneM;
    private MusicManager musicM;

	void Start () {
		
        pauseButton = GameObject.FindGameObjectWithTag("PauseButton");
		cheeseManager = gameObject.GetComponent<CheeseManager>();
		exitButtonScript = GameObject.FindGameObjectWithTag("ExitButton").GetComponent<ButtonLight>();
		pm = GameObject.FindWithTag("Manager").GetComponent<PauseManager>();
        sceneM = GameObject.FindWithTag("Manager").GetComponent<SceneManager>();
        musicM = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		cheeseScorePPrefs = ThisLevel + "c";
		lvlUnlockedPPrefs = NextLevel + "u";
        lvlBonusUnlockedPPrefs = NextLevelBonus + "u";
		refCheesesMax = ThisLevel + "gc";
		// If the "gc" key was never set, GetInt returns 0, so every saved score is capped at 0.
		cheeseScoreMax = PlayerPrefs.GetInt(refCheesesMax);
	}
	
	/// <summary>
	/// A bonus exit only unlocks the bonus level. The best-score saving sits inside the else
	/// branch, so only a normal exit records cheeses.
	/// </summary>
	public void endOfLevel(bool isBonus = false){
        //On débloque le prochain niveau
        if (isBonus)
        {
            PlayerPrefs.SetInt(lvlBonusUnlockedPPrefs, 1);
        }
        else {
            PlayerPrefs.SetInt(lvlUnlockedPPrefs, 1);
        
		//On enregsitre le meilleur score de fromages
		int thisScore = cheeseManager.howManyCheeses();

		//On applique sur le max donné par designers
         if(thisScore > cheeseScoreMax){
            // Example: 7 cheeses collected with a maximum of 5 gives a stored score of 5.
            thisScore = cheeseScoreMax;
		}
		
		// The score is written only when it beats the stored value (0 if absent), so replays never
		// lower the best score.
		if(thisScore > PlayerPrefs.GetInt(cheeseScorePPrefs)){
            PlayerPrefs.SetInt(cheeseScorePPrefs, thisScore);
		}
        }
		// The pause button is destroyed before the pause command, so the player can't unpause from
		// the end screen.
		exitButtonScript.UnLightButton(true);
		Destroy(pauseButton);
		pm.pauseCommand(true);
		
	}
	
	public void goBackToMap(){
        //Si lejoueur refait le tutorial, il sera redirigé sur le Titlescreen
        if (Application.loadedLevelName == "Tutorial")
        {
            // A replayed tutorial leads back to the title screen rather than to the map.
            StartCoroutine(changeLevel("TitleScreen",2.0f));
        }else
		    StartCoroutine(changeLevel("Map1",2.0f));
	}
	
	public void restartGame(){
		StartCoroutine(changeLevel(ThisLevel,0.5f));
	}
	
	IEnumerator changeLevel(string nameLevel,float speed = 2.0f){
		
        // The title screen gets a black fade and every other scene a white one. Any name
        // containing "Map" also switches to music track 0.
        if (nameLevel == "TitleScreen")
        {
            sceneM.changeActualColorFadeforBlack();
            sceneM.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), speed);
        }
        else
        {
            sceneM.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), speed);
        } 
        if (nameLevel.Contains("Map")) musicM.ChangeMusic(0);
		yield return new WaitForSeconds(speed);
		Application.LoadLevel(nameLevel);
	}
	
}
