/*
 * Activates the hurdle obstacles that belong to the current level when the scene starts. Levels 26
 * to 30 switch on fixed sets, levels 1 and 2 leave all hurdles as they are, and every other level
 * turns on one hurdle via hurdlesToLoad and destroys the inactive rest.
 */
using UnityEngine;

[System.Serializable]
public class RockControl_Script : MonoBehaviour {
	public GameObject[] hurdles;
	
	// Use this for initialization
	public virtual void Start () {		
		int gameLevel = SettingsGame.GetGameLevel();
		
		if(gameLevel == 30){
			for(int i = 0; i < hurdles.Length; i++){
				hurdles[i].SetActive(true);
			}
		}
		else if (gameLevel == 29){
			for(int i = 0; i < hurdles.Length - 1; i++){
				hurdles[i].SetActive(true);
			}
		}
		else if (gameLevel == 28){
			for(int i = 1; i < hurdles.Length; i++){
				hurdles[i].SetActive(true);
			}
		}
		else if (gameLevel == 27){
			hurdles[0].SetActive(true);
			hurdles[3].SetActive(true);
		}
		else if (gameLevel == 26){
			hurdles[1].SetActive(true);
			hurdles[2].SetActive(true);
		}
		else if(gameLevel == 2){
			return;
		}
		else if(gameLevel == 1){
			return;
		}
		else {
			hurdlesToLoad();
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void hurdlesToLoad(){
		// Cycles every four levels, so level 7 activates hurdles[2]; the array needs at least four
		// entries.
		int myLevel = SettingsGame.GetGameLevel() % 4 == 0 ? 4 : SettingsGame.GetGameLevel() % 4;
		int spot = myLevel - 1;
			
		hurdles[spot].SetActive(true);
		DestroyOthers(hurdles);
	}
	
	public virtual void DestroyOthers(GameObject[] goArr){
		foreach (GameObject go in goArr) {
			if(!go.active){
				Destroy(go);
			}
		}
	}
}
