/*
 * Runs the level countdown and shows it. Start sets the shared timeLimit from the level, Update
 * subtracts frame time once the game has started, and OnGUI draws the remaining minutes and
 * seconds, setting GameFinish_Script.gameFinished when time runs out.
 */
using UnityEngine;

[System.Serializable]
public class Timer_Script : MonoBehaviour {
	public GUISkin mainSkin; //GUISkin Used for this Scene
	public Font textFont; //Font for items
	public Color timeFontColor;
	private int displayMinutes, displaySeconds, displayFractionSeconds; //Values used for the timer
	private string timeLimitText;
	public static float timeLimit;
	public Texture bgTimeTexture;//background texture for time	  

    //starting time value count
	public virtual void Start () {
		// Levels cycle every 30, so the limit runs from 296.5 seconds at level 1 down to 195 at
		// level 30, and level 31 starts over at 296.5.
		int myLevel = SettingsGame.GetGameLevel() % 30 == 0 ? 30 : SettingsGame.GetGameLevel() % 30;
		timeLimit = 300 - myLevel * 3.5f; 
		// Resets time scale to normal so deltaTime advances the countdown at real speed.
		Time.timeScale = 1;
	}
	
	// count time
	public virtual void Update () {
		if(GameStart_Script.startGame){
			timeLimit -= Time.deltaTime; //Subtracts the time passed from the beginning of the frame since the last frame
		}
	}
	
	//set GUI
	public virtual void OnGUI () {
		// GUI.skin
		GUI.skin = mainSkin;
		GUI.skin.GetStyle("NormalTextFont").font = textFont;
		
		// Sizes follow screen width: on a 1280 wide screen headings get 80 and normal text 42.
		GUI.skin.GetStyle("HeadingTextFont").fontSize = Screen.width / 16;
		GUI.skin.GetStyle("NormalTextFont").fontSize = Screen.width / 30;
		
		GUI.skin.label.fontSize = GUI.skin.GetStyle("HeadingTextFont").fontSize;
		GUI.skin.button.fontSize = GUI.skin.GetStyle("NormalTextFont").fontSize;
		
			if(GameStart_Script.startGame){ // unset and trigger timer by game start
				GUI.DrawTexture (new Rect (Screen.width - Screen.width / 4.1f, Screen.height / 65, Screen.width / 4, Screen.height / 8), bgTimeTexture); //Draw the background for Living Time
				
				if(timeLimit > 0){
					displayMinutes = (int) (timeLimit / 60); //Sets the minutes time
					displaySeconds = (int) (timeLimit % 60); //Sets the seconds time
					displayFractionSeconds = (int) (timeLimit * 100 % 100); //Sets the milliseconds time; stopped using it to keep UI clean
					// 125.7 seconds left shows as 02:05.
					timeLimitText = string.Format( "{0:00}:{1:00}", displayMinutes, displaySeconds); //Prints the time properly (Seconds not having the extra 0 before)
					GUI.skin.font = textFont;
					GUI.Label (new Rect (Screen.width - (Screen.width/5f), Screen.height/53, Screen.width/5, Screen.height/6), timeLimitText, GUI.skin.GetStyle("NormalTextFont")); //Print out Living Time to the screen
				}
				else {
					GameFinish_Script.gameFinished = true;
				}
			}
	}	
}	
