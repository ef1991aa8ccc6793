using UnityEngine;

public class CheeseManager : MonoBehaviour {

    [SerializeField]
    private int cheeses;
	private GameObject[] cheeseCounters ; 
	private CheeseRespawnable[] cheesesRespawnableScripts ;
	
	void Start () {
		// HUD counters are gathered once at start; counters added later are not updated.
		cheeseCounters = GameObject.FindGameObjectsWithTag("Ccounter");
	
		// On recupere les fromages respawnable uniquement
		cheesesRespawnableScripts = FindObjectsOfType(typeof(CheeseRespawnable)) as CheeseRespawnable[];
		
	}
	
	
	void Update () {

	}

	public void AddCheese(){
		cheeses ++;
        //On met à jour le score des fromages
		foreach(GameObject ob in cheeseCounters){
			ob.GetComponent<CheeseCompteur>().updateHUD(cheeses);
		}
		
		// On grise les fromages respawnable dès qu'on a un fromage
		if(cheeses < 2){
			foreach(CheeseRespawnable cs in cheesesRespawnableScripts){
				cs.Unspawn();	
			}
		}
	}
	
	public void RemoveCheese(){
        // The count never goes below zero.
        if (cheeses > 0)
        {
            cheeses--;
            //On met à jour le score des fromages
            foreach (GameObject ob in cheeseCounters)
            {
                ob.GetComponent<CheeseCompteur>().updateHUD(cheeses);
            }
        }
		
		// On active le respawn des fromages s'il ne reste plus de fromages
		if(cheeses < 1){
			foreach(CheeseRespawnable cs in cheesesRespawnableScripts){
				cs.Respawn();	
			}
		}
	}

    private bool isCheese()
    {
        if (cheeses > 0) { return true; }
        else {return false;}

    }

    public int howManyCheeses() {

        return cheeses;

    }
}
