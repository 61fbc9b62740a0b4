/*
 * Picks the car for the current level and keeps only that one. Start first stores the car number
 * in the settings, then activates the matching entry of cars and destroys every entry left
 * inactive.
 */
using UnityEngine;

[System.Serializable]
public class Garage : MonoBehaviour
{

	public GameObject[] cars;
	
	private SettingsGame gameSettings;
	
	void  Start ()
	{
	
		gameSettings = (SettingsGame)FindObjectOfType(typeof(SettingsGame ));
		
		// Get car number from setting and set car number slecting setting
		//-----------------------------------	
		CarForThisLevel();
		//car to load -------
		CarToLoad();
	}
	
	public virtual void  CarToLoad ()
	{
		int tempCarNum = SettingsGame.GetSelectedCarNum()-1;
		
		// The stored number counts from 1, so level 12 gives car 2 and activates cars[1].
		cars[tempCarNum].SetActive(true);
		DestroyOthers(cars);
	}
	
	public virtual void  CarForThisLevel ()
	{
		// Levels below 10 get car 1, levels 10 to 16 get car 2, levels 17 to 24 get car 3, and the
		// rest get car 4.
		if( SettingsGame.GetGameLevel() < 10)
		gameSettings.SendMessage("SetSelectedCarNum",1);	
		else if( 10 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 17 )
		gameSettings.SendMessage("SetSelectedCarNum",2);
		else if( 17 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 25 )
		gameSettings.SendMessage("SetSelectedCarNum",3);
		else
		gameSettings.SendMessage("SetSelectedCarNum",4);
			
	}
	
	public virtual void  DestroyOthers (GameObject[] goArr)
	{
		for(int i=0; i<goArr.Length; i++)
		{
			if( !goArr[i].active  )
			Destroy(goArr[i]);
		}
	}
}
