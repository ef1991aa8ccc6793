/*
 * Builds a row of score marks for the current level and reveals them one by one at the end. Awake
 * reads two PlayerPrefs values keyed by the level name, the mark count under the suffix gc and the
 * already-scored count under c, and instantiates the row. countFinalScore is a coroutine that then
 * marks as many as the CheeseManager reports.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour
{
    ArrayList listInks = new ArrayList();
    int scoreMaxtoDo;
    int scoreAlready;
    public GameObject inksToInstantiate;
    CheeseManager cm;
    float deltaXpositionInk = 1.5f;
    AudioClip SFXSplash;

    void Awake()
    {
        string lvlName = Application.loadedLevelName;
        string lvlNamegc = lvlName + "gc"; 
        scoreMaxtoDo = PlayerPrefs.GetInt(lvlNamegc);
        cm = GameObject.FindWithTag("Manager").GetComponent<CheeseManager>();
        string lvlNameC = lvlName + "c";
        scoreAlready = PlayerPrefs.GetInt(lvlNameC);
        instantiateInks(scoreMaxtoDo);
        SFXSplash = Resources.Load("splash", typeof(AudioClip)) as AudioClip;
    }

    void instantiateInks(int nbToInstantiate)
    {	
		float totalWidth = 0f;
		
        for (int i = 0; i < nbToInstantiate; i++)
        {
            GameObject tmp = Instantiate(inksToInstantiate, Vector3.zero, Quaternion.Euler(270, 270, 0)) as GameObject;
            tmp.transform.parent = transform;
            tmp.transform.localPosition = new Vector3(totalWidth, 0f, 0f);
            if (i < scoreAlready)
            {
                tmp.GetComponent<ScoreInkIndividual>().AlreadyScored();                     
            }

			totalWidth += deltaXpositionInk;
            listInks.Insert(i, tmp);

        }
		
		if (nbToInstantiate > 1) {
			for (int i = 0; i < nbToInstantiate; i++) {
	            GameObject tmpDeuz = listInks [i] as GameObject;
				// Centers the row on the parent. With 3 marks at 0, 1.5 and 3, totalWidth is 4.5
				// and each mark shifts by (4.5 - 1.5)/2 = 1.5, giving -1.5, 0 and 1.5.
				tmpDeuz.transform.localPosition = new Vector3(tmpDeuz.transform.localPosition.x - (totalWidth - totalWidth/nbToInstantiate)/2f, tmpDeuz.transform.localPosition.y, tmpDeuz.transform.localPosition.z);
			}
		}
    }

	public IEnumerator countFinalScore()
    {
        int cheeseScore = cm.howManyCheeses();
        // Capped so the count never indexes past the row; each mark then waits 0.7 seconds before
        // it splashes.
        if (cheeseScore > scoreMaxtoDo)
        {
            cheeseScore = scoreMaxtoDo;
        }
        int j = 0;
        while (j < cheeseScore)
        {
            yield return new WaitForSeconds(0.7f);
            GameObject tmp = listInks[j] as GameObject;
            tmp.GetComponent<ScoreInkIndividual>().CountMe();
            audio.PlayOneShot(SFXSplash);
            j++;
        }
    }
    
}
