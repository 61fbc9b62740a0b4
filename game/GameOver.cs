/*
 * Shows the end-of-level screen. Start runs once: it shows ads, switches the background music,
 * unlocks the next level after a completed run and frees unused assets. OnGUI then redraws the
 * outcome heading, the score, the remaining time, the stars and the menu, replay and next buttons.
 * Results are read from static SettingsGame getters, and changes go through SendMessage to the
 * SettingsGame instance found in Start. The game-over state drives the screen: values 1 to 3 pick
 * the heading, and only 3 unlocks a level and shows the next button.
 */
using UnityEngine;

[System.Serializable]
public class GameOver : MonoBehaviour
{
	public GUISkin mainSkin;
	public Font  textFont;

	/// <summary>
	/// Found once in Start by type and used only through SendMessage, which calls the named method
	/// on that object's components.
	/// </summary>
	private ManagerSound mySoundManager;
	private ManagerMusic myMusicManager;
	private SettingsGame gameSettings; 
	
	private string timeLimitText;
	
	void  Start ()
	{

        AdsManager.SharedObject().ShowBanner();
        AdsManager.SharedObject().ShowInterstitialAd();
		
		myMusicManager =  (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
		mySoundManager =  (ManagerSound)FindObjectOfType(typeof(ManagerSound));
		gameSettings = (SettingsGame)FindObjectOfType(typeof(SettingsGame)); 
		
		// Sends the same argument 1 that the main menu sends when it starts.
		myMusicManager.SendMessage("ChangeBgMusic",1);
		
		print("GameOver - TimeRemaining: "+SettingsGame.GetThisLevelTimeRemaining());
		
		// A level is unlocked only when three things hold: the run was completed (state 3), the
		// next level is not yet unlocked, and the current level is below 30. So this path never
		// sets more than 30. Example: finishing level 5 with 5 unlocked sends 6, while replaying
		// level 3 with 6 unlocked sends nothing.
		if( SettingsGame.GetGameOverState() == 3 && SettingsGame.GetGameLevelsUnlocked() < ( SettingsGame.GetGameLevel() + 1) && SettingsGame.GetGameLevel() < 30 )
		{
			gameSettings.SendMessage("SetGameLevelsUnlocked",(SettingsGame.GetGameLevel() + 1 ));	
			// Unity delivers SendMessage synchronously, so this getter reads the unlocked count
			// after the setter above has run.
			ReadWriteFile.NewlyUnlockedLineNumber( SettingsGame.GetGameLevelsUnlocked() );
		}
		
		// Releases assets nothing references any more and forces one garbage collection on
		// entering this screen.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();  
	}
	
	/// <summary>
	/// Unity can call this several times per frame, once per GUI event. That is why the skin and
	/// font sizes are set again on every call, and why a button reacts only in the event where it
	/// is clicked.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		
		// Font sizes follow screen width through integer division. At 1280 pixels wide the heading
		// is 106, normal text and labels are 49, and buttons are 36.
		GUI.skin.GetStyle("HeadingTextFont").fontSize = Screen.width / 12 ;
		GUI.skin.GetStyle("NormalTextFont").fontSize = Screen.width / 26 ;
		GUI.skin.GetStyle("NormalTextFont").font = textFont;
		
		GUI.skin.label.fontSize = Screen.width / 26 ;
		GUI.skin.label.font = textFont;
		GUI.skin.button.fontSize = Screen.width / 35 ;
		
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        // The heading comes from the game-over state, and any other state draws none. Each text
        // has its own x offset from the right edge and its own width.
        if (SettingsGame.GetGameOverState() == 1)
            GUI.Label(new Rect(Screen.width - Screen.width / 1.4f, Screen.height / 4.2f, Screen.width / 1.4f, Screen.height / 4), "Packages Dropped", GUI.skin.GetStyle("NormalTextFont"));
        else if (SettingsGame.GetGameOverState() == 2)
            GUI.Label(new Rect(Screen.width - Screen.width / 1.93f, Screen.height / 4.2f, Screen.width / 1.6f, Screen.height / 4), "Time Over", GUI.skin.GetStyle("NormalTextFont"));
        else if (SettingsGame.GetGameOverState() == 3)
            GUI.Label(new Rect(Screen.width - Screen.width / 1.88f, Screen.height / 4.2f, Screen.width / 1.6f, Screen.height / 4), "Completed", GUI.skin.GetStyle("NormalTextFont"));

        int tempScore = SettingsGame.GetThisLevelPerformance();
        // The score is shown out of 100 on the left, level with the time on the right.
        GUI.Label(new Rect(Screen.width / 5.95f, Screen.height / 3.7f, Screen.width / 3.8f, Screen.height / 2), tempScore + " / 100", GUI.skin.GetStyle("NormalTextFont"));


        int tempTimeRemaining = SettingsGame.GetThisLevelTimeRemaining();

        // Remaining time is handled as whole seconds. For example, 135 splits into 2 minutes and
        // 15 seconds, and the {0:00} format pads each field to two digits, giving 02:15.
        int tempMinutes = tempTimeRemaining / 60;
        int tempSeconds = tempTimeRemaining % 60;
        int tempFraction = (tempTimeRemaining * 100) % 100;

        timeLimitText = System.String.Format("{0:00}:{1:00}:{2:00}", tempMinutes, tempSeconds, tempFraction);
		GUI.Label(new Rect(Screen.width - Screen.width / 3.15f , Screen.height / 3.7f , Screen.width / 3.8f, Screen.height / 2), timeLimitText, GUI.skin.GetStyle("NormalTextFont"));

		// The star count comes from its own settings getter, not from the score drawn above.
		StarsOnThisPerformance(SettingsGame.GetThisLevelStars());

		// The menu button sits at the bottom left. The click sound is sent before the scene load,
		// so it plays once per click.
		if(GUI.Button( new Rect(5, Screen.height / 1.22f, Screen.width / 5.5f, Screen.height / 10.5f), string.Empty, GUI.skin.GetStyle("btnMenu")))
		{	
			mySoundManager.SendMessage("BtnClickSoundPlay");
			Application.LoadLevel("Mainmenu");	
		}	
		
		// Replay resets the game-over state to 0 and reloads gameplay without changing the level.
		if(GUI.Button( new Rect( Screen.width/2.45f, Screen.height / 1.25f, Screen.width / 5.5f, Screen.height / 8.8f), string.Empty, GUI.skin.GetStyle("btnReplay")))
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			
			gameSettings.SendMessage("SetGameOverState", 0);
			Application.LoadLevel("GamePlayScene");	
		}
		
		// The next button exists only after a completion. It resets the state, raises the level by
		// one and loads gameplay.
		if( SettingsGame.GetGameOverState() == 3 )
		if(GUI.Button( new Rect(Screen.width - Screen.width/5.4f, Screen.height / 1.25f, Screen.width / 5.5f, Screen.height / 9.5f), string.Empty, GUI.skin.GetStyle("btnNext")))
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
					
			gameSettings.SendMessage("SetGameOverState", 0);
			gameSettings.SendMessage("SetGameLevel" , SettingsGame.GetGameLevel()+1);
			Application.LoadLevel("GamePlayScene");	
		}	
	}

	/// <summary>
	/// Draws three star toggles in a row: the first `stars` of them are on and the rest are off.
	/// The value GUI.Toggle returns is ignored, so the player cannot change them. At 950 pixels
	/// wide the middle star starts at x 422, the outer stars sit 100 pixels either side, and each
	/// is 95 pixels square. Heights above 868 use height/1.55 for y instead of height/1.6, so a
	/// height of 1000 gives 645 rather than 625. A count outside 0 to 3 draws nothing and only
	/// prints.
	/// </summary>
	public virtual void StarsOnThisPerformance(int stars )
	{
		if( stars == 3 )
		{
			if( Screen.height > 868 )
			{	
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.55f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f , Screen.height / 1.55f , Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.55f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
			}
			else
			{
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.6f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f , Screen.height / 1.6f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.6f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
			}	
		}
		else if( stars == 2 )
		{	
			if( Screen.height > 868 )
			{	
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.55f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f , Screen.height / 1.55f , Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.55f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
			}
			else
			{
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.6f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f , Screen.height / 1.6f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.6f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
			}	
			
		}
		else if(stars == 1)
		{
			if( Screen.height > 868 )
			{	
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.55f , Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f, Screen.height / 1.55f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.55f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
			}
			else
			{
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.6f, Screen.width/10, Screen.width/10), true, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f, Screen.height / 1.6f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.6f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));	
			}
		}
		else if( stars == 0)
		{	
			if( Screen.height > 868 )
			{	
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.55f , Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f, Screen.height / 1.55f , Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.55f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
			}
			else
			{
				//Star 1
				GUI.Toggle( new Rect(Screen.width / 2.25f - Screen.width / 9.5f, Screen.height / 1.6f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 2
				GUI.Toggle( new Rect(Screen.width / 2.25f, Screen.height / 1.6f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));
				//Star 3
				GUI.Toggle( new Rect(Screen.width / 2.25f + Screen.width / 9.5f , Screen.height / 1.6f, Screen.width/10, Screen.width/10), false, string.Empty, GUI.skin.GetStyle("btnStar"));	
			}
		}
		else
			print("----- GameOver - should not run -----");
	}
}
