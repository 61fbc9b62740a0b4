/*
 * Ends a level once the static gameFinished flag is set, either by this trigger or by other
 * scripts, and reports the result to SettingsGame through SendMessage. A package bar below 250
 * gives state 1. Negative remaining time gives state 2. Otherwise the result is state 3, and a
 * performance score built from package, time and hurdle parts is turned into 0–3 stars. The earned
 * stars are written per level through ReadWriteFile, but only when they exceed the value already
 * stored.
 */
using System;
using UnityEngine;

[Serializable]
public class GameFinish_Script : MonoBehaviour
{
	public  GUISkin mainSkin;

	/// <summary>
	/// Static, so it outlives scene loads. GameStart_Script.Start clears it.
	/// </summary>
	[NonSerialized]
	public static bool gameFinished;

	private SettingsGame gameSettings;


	public virtual void Start()
	{
		gameSettings = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
	}

	public virtual void Update()
	{
		// Runs every frame while the flag is set. The timer object is destroyed and time frozen
		// before the game-over scene is requested in this same frame.
		if (gameFinished)
		{
			Destroy(GameObject.FindWithTag("Timer"));
			Time.timeScale = 0;
			
			// The bar starts at 500, so below 250 means less than half the package remains. The
			// package check takes priority over the time check.
			if (PlayerCar_Script.packageBarWidth < 250)
			{
				gameSettings.SendMessage("SetGameOverState", 1);
			}
			else
			{
				// The negated test is true only for negative remaining time, so exactly 0 still
				// counts as in time.
				if (!(Timer_Script.timeLimit >= 0))
				{
					gameSettings.SendMessage("SetGameOverState", 2);
				}
				else
				{
					gameSettings.SendMessage("SetGameOverState", 3);
					GiveStarsForThisLevel(SettingsGame.GetGameLevel());
				}
			}
			
			Application.LoadLevel("GameOverScene");
		}
	}

	/// <summary>
	/// Any collider entering this trigger finishes the game; nothing checks which object it is.
	/// </summary>
	public virtual void OnTriggerEnter(Collider collision)
	{
		gameFinished = true;
	}

	public virtual void GiveStarsForThisLevel(int level)
	{
		// Levels map onto slots 1–30, so level 30 gives 30 and level 31 gives 1. The allowed time
		// shrinks by 3.5 per slot: slot 10 gives (int)(300 − 35) = 265.
		int levelPostion = ((level % 30) == 0) ? 30 : (level % 30);
		int TotalTime = (int)(300f - levelPostion * 3.5f);
		
		print("GameFinish_Script - TotalTime: " + TotalTime + "  Time: " + Timer_Script.timeLimit);
		gameSettings.SendMessage("SetThisLevelTimeRemaining", (int)Timer_Script.timeLimit);
		
		// A full bar of 500 gives the maximum of 50.
		float performancePackage = PlayerCar_Script.packageBarWidth / 500 * 50; //max is 50
		// Having half of TotalTime left gives 12.5 of the 25 points.
		float performanceTimeRemaining = Timer_Script.timeLimit / TotalTime * 25; // max is 25
		print("Performance Package-50: " + performancePackage + "  Time-25: " + performanceTimeRemaining + "  HurdleCount-25: " + PlayerCar_Script.countHurdleCollision);
		
		// countHurdleCollision starts at 25 in GameStart_Script and is the third part of the
		// score. For example, 50 + 12.5 + 25 = 87.5 falls in the 3-star band.
		int playerTotalPerformance = UnityScript.Lang.UnityBuiltins.parseInt(performancePackage + performanceTimeRemaining + PlayerCar_Script.countHurdleCollision);
		gameSettings.SendMessage("SetThisLevelPerformance", playerTotalPerformance);
		
		// The bands are 75 and above for 3 stars, 50–74 for 2 and 25–49 for 1. Below 25, only the
		// 0-star state is sent and nothing is stored.
		if (playerTotalPerformance >= 75)
			{
				gameSettings.SendMessage("SetThisLevelStars", 3);
				StarsOnThisPerformance(3, level);
			}
		else if (50 <= playerTotalPerformance && playerTotalPerformance < 75)
		{
			gameSettings.SendMessage("SetThisLevelStars", 2);
			StarsOnThisPerformance(2, level);
		}
		else if (25 <= playerTotalPerformance && playerTotalPerformance < 50)
		{
			gameSettings.SendMessage("SetThisLevelStars", 1);
			StarsOnThisPerformance(1, level);
		}
		else
		{
			gameSettings.SendMessage("SetThisLevelStars", 0);
		}
	}

	public virtual void StarsOnThisPerformance(int stars, int level)
	{
		// Calls AddOneToLineNumber as many times as the earned stars exceed the value
		// GetTextOfLineNumber returns for this level. A stored value equal to or above the earned
		// stars is left alone.
		switch (stars)
		{
			case 3:
			{
				if (ReadWriteFile.GetTextOfLineNumber(level) == 0)
				{
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
				}
				else if (ReadWriteFile.GetTextOfLineNumber(level) == 1)
				{
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
				}
				else if (ReadWriteFile.GetTextOfLineNumber(level) == 2)
				{
					ReadWriteFile.AddOneToLineNumber(level);
				}
				break;
			}
			
			case 2:
			{
				if (ReadWriteFile.GetTextOfLineNumber(level) == 0)
				{
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
				}
				else if (ReadWriteFile.GetTextOfLineNumber(level) == 1)
				{
					ReadWriteFile.AddOneToLineNumber(level);
				}
				else if (ReadWriteFile.GetTextOfLineNumber(level) == 2)
				{
				}
				
				break;
			}
			
			case 1:
			{
				if (ReadWriteFile.GetTextOfLineNumber(level) == 0)
				{
					ReadWriteFile.AddOneToLineNumber(level);
				}
				else
				{
					if (ReadWriteFile.GetTextOfLineNumber(level) == 1)
					{
						break;
					}
					
					if (ReadWriteFile.GetTextOfLineNumber(level) == 2)
					{
					}
				}
				
				break;
			}
			
			default:
			{
				print("----- GameFinish_Script - should not run -----");
				break;
			}
		}
	}
}
