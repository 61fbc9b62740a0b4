/*
 * Draws the level select screen. Start hides the banner, finds the managers and settings, and
 * reads each unlocked level's star count from ReadWriteFile into levelStars. OnGUI draws the
 * background, a back button, one arrow that switches between the pages starting at levels 1 and
 * 16, and a three by five grid. Unlocked levels show their number in a style chosen by star count,
 * and clicking one stores the level and loads the loading scene, which opens gameplay a second
 * later. Locked slots only print.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class SelectLevel : MonoBehaviour
{

	
	public GUISkin mainSkin;
	
	public Texture bgTexture;
	public Font  textFont;
	
	private ManagerSound mySoundManager;
	private ManagerMusic myMusicManager;
	private SettingsGame gameSettings;
	
	public Font  levelNumberFont;
	public Color levelFontColor;
	
	/// <summary>
	/// paging holds the first level number of the visible page, 1 or 16. pagingNew trails it so
	/// OnGUI can detect a page change.
	/// </summary>
	internal int paging = 1;
	internal int pagingNew = 1;
	
	internal int level;
	/// <summary>
	/// Holds the star counts, indexed by level number. Index 0 is set to 0 and never read by the
	/// grid.
	/// </summary>
	internal UnityScript.Lang.Array levelStars = new UnityScript.Lang.Array();
	
	public virtual void  Start ()
	{
        AdsManager.SharedObject().HideBanner();

        myMusicManager = (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
		mySoundManager = (ManagerSound)FindObjectOfType(typeof(ManagerSound));
		gameSettings =  (SettingsGame)FindObjectOfType(typeof( SettingsGame));
		
		level = SettingsGame.GetGameLevelsUnlocked();
		
		levelStars[0] = 0;
		
		print("---- SelectLevel - Level: "+SettingsGame.GetGameLevel() +"  LevelUnlocked: "+level);
		
		for (int i = 1; i <= level; i++)
		{
			levelStars[i] = ReadWriteFile.GetTextOfLineNumber(i); 
		}
		
	}
	
	public virtual void  OnGUI ()
	{	
		// After an arrow changes the page, the star counts of all unlocked levels are read again
		// before drawing.
		if( paging != pagingNew )
		{
			print("Paging changed: "+paging);
			pagingNew = paging;
			
			for (int i = 1; i <= level; i++)
			{
				levelStars[i] = ReadWriteFile.GetTextOfLineNumber(i); 
			}		
		}
		GUI.skin = mainSkin;
		
		GUI.skin.GetStyle("HeadingTextFont").fontSize = Screen.width /16 ;
		GUI.skin.GetStyle("NormalTextFont").fontSize = Screen.width /24 ;
		
		GUI.skin.label.fontSize = GUI.skin.GetStyle("NormalTextFont").fontSize ;
		
		GUI.skin.button.fontSize = Screen.width /35 ;
		
		GUI.DrawTexture( new Rect(0,0, Screen.width , Screen.height), bgTexture, ScaleMode.StretchToFill, true, 10.0f);
		
		if(GUI.Button( new Rect(-1, Screen.height - Screen.width/8.7f,(Screen.width/7), Screen.width/8.7f), string.Empty, GUI.skin.GetStyle("btnBack")))
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			Application.LoadLevel("Mainmenu");	
		}
		
		//pagination btns
		
	GUI.skin.GetStyle("LevelLock").fontSize = Screen.width /24 ;
	
	GUI.skin.GetStyle("star0").fontSize = Screen.width /20 ;
	GUI.skin.GetStyle("star1").fontSize = Screen.width /20 ;
	GUI.skin.GetStyle("star2").fontSize = Screen.width /20 ;
	GUI.skin.GetStyle("star3").fontSize = Screen.width /20 ;
	
	
	// Layout scales with screen width. At 900 pixels wide, buttons are 100 square, the first
	// column starts at x 133 (450 - 200 - 117), columns step 135 and rows step about 106.
	int btnWidth = Screen.width /9;
	
	float xPos = Screen.width /2 - 2 *(btnWidth)- Screen.width * 0.13f;
	float yPos = Screen.height /2.02f - 1 * (btnWidth) - Screen.width * 0.001f;
	float tempXPos = xPos;
	float tempYPos = yPos;
	
	int lvlNo ;
	
	
	// Page 1 shows a right arrow to 16, and the other page shows a left arrow back to 1. Numbering
	// starts at the page's first level.
	if( paging == 1)
	{
		lvlNo = paging;
		
		if( GUI.Button(new Rect(Screen.width - Screen.width / 13 - Screen.width / 30, Screen.height / 1.93f, Screen.width / 13, Screen.height / 6.7f), string.Empty, GUI.skin.GetStyle("btnRightArrow"))) 
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			paging = 16;
		}
	}
	else
	{
		lvlNo = paging;
		
		if( GUI.Button(new Rect(Screen.width / 30 , Screen.height / 1.93f , Screen.width / 13, Screen.height / 6.7f), string.Empty, GUI.skin.GetStyle("btnLeftArrow"))) 
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			paging = 1;
		}
	}
	
	// Each page has fifteen slots, so page 1 covers levels 1 to 15 and page 16 covers 16 to 30.
	// lvlNo rises by one per slot.
	for (int i = 0; i < 3; i++)
	{		
		for (int j = 0; j < 5; j++)
		{	
		if( lvlNo <= level )
			{
				// Entries are untyped objects, so EqualityOperator compares them with 0 to 3. Any
				// other value leaves the slot without a button.
				object stars = levelStars[lvlNo];
				
				if(RuntimeServices.EqualityOperator(stars, 0) )
				{
				if( GUI.Button(new Rect(tempXPos, tempYPos, btnWidth, btnWidth), string.Empty+lvlNo, GUI.skin.GetStyle("star0")))
					{
						print("Load Level Number: "+lvlNo+"  ==== UnLocked");
						// SendMessage runs synchronously, so the chosen level is stored before the
						// scene changes.
						gameSettings.SendMessage("SetGameLevel",lvlNo);
						Application.LoadLevel("LoadingScene");
					}
				}
				else if(RuntimeServices.EqualityOperator(stars, 1) )
				{
					if( GUI.Button(new Rect(tempXPos, tempYPos, btnWidth, btnWidth), string.Empty+lvlNo, GUI.skin.GetStyle("star1")))
					{
						print("Load Level Number: "+lvlNo+"  ==== UnLocked");
						gameSettings.SendMessage("SetGameLevel",lvlNo);
						Application.LoadLevel("LoadingScene");
					}	
				}
				else if(RuntimeServices.EqualityOperator(stars, 2) )
				{
					if( GUI.Button(new Rect(tempXPos, tempYPos, btnWidth, btnWidth), string.Empty+lvlNo, GUI.skin.GetStyle("star2")))
					{
						print("Load Level Number: "+lvlNo+"  ==== UnLocked");
						gameSettings.SendMessage("SetGameLevel",lvlNo);
						Application.LoadLevel("LoadingScene");
					}		
				}
				else if(RuntimeServices.EqualityOperator(stars, 3) )
				{
					if( GUI.Button(new Rect(tempXPos, tempYPos, btnWidth, btnWidth),string.Empty+lvlNo, GUI.skin.GetStyle("star3")))
					{
						print("Load Level Number: "+lvlNo+"  ==== UnLocked");
						gameSettings.SendMessage("SetGameLevel",lvlNo);
						Application.LoadLevel("LoadingScene");
					}	
				}
			}
			else
			{
				// Slots beyond the unlocked count show a lock button whose click only prints.
				if(GUI.Button(new Rect(tempXPos, tempYPos, btnWidth, btnWidth), string.Empty, GUI.skin.GetStyle("LevelLock")))
				print("Load Level Number: "+lvlNo+"  ---- Locked");	
			}
			
			tempXPos = tempXPos + Screen.width * 0.15f;
			lvlNo++;		
		}
		
		// Each row restarts at the first column and moves down one step.
		tempXPos = xPos;
		tempYPos = tempYPos + Screen.width * 0.118f;
	}
	}
}
