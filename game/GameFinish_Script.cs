using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GameFinish_Script : MonoBehaviour
{
	public  GUISkin mainSkin;

	[NonSerialized]
	public static bool gameFinished;

	private SettingsGame eObject;


	public GameFinish_Script()
	{
	}

	static GameFinish_Script()
	{
	}

	public virtual void Start()
	{
		eObject = (SettingsGame)(object)UnityEngine.Object.FindObjectOfType(typeof(SettingsGame));
	}

	public virtual void Update()
	{
		if (GameFinish_Script.gameFinished)
		{
			UnityEngine.Object.Destroy(UnityEngine.GameObject.FindWithTag("Timer"));
			Time.timeScale = 0;
			
			if (PlayerCar_Script.packageBarWidth < 250)
			{
				((Component)eObject).SendMessage("SetGameOverState", 1);
			}
			else
			{
				if (!(Timer_Script.timeLimit >= 0))
				{
					((Component)eObject).SendMessage("SetGameOverState", 2);
				}
				else
				{
					((Component)eObject).SendMessage("SetGameOverState", 3);
					GiveStarsForThisLevel(SettingsGame.GetGameLevel());
				}
			}
			
			Application.LoadLevel("GameOverScene");
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		GameFinish_Script.gameFinished = true;
	}

	public virtual void GiveStarsForThisLevel(int level)
	{
		int levelPostion = ((level % 30) == 0) ? 30 : (level % 30);
		int TotalTime = (int)(300f - ((float)levelPostion) * 3.5f);
		
		MonoBehaviour.print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("GameFinish_Script - TotalTime: ", TotalTime), "  Time: "), Timer_Script.timeLimit));
		((Component)eObject).SendMessage("SetThisLevelTimeRemaining", (int)Timer_Script.timeLimit);
		
		float performancePackage = PlayerCar_Script.packageBarWidth / 500 * 50; //max is 50
		float performanceTimeRemaining = Timer_Script.timeLimit / TotalTime * 25; // max is 25
		MonoBehaviour.print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Performance Package-50: ", performancePackage), "  Time-25: "), performanceTimeRemaining), "  HurdleCount-25: "), PlayerCar_Script.countHurdleCollision));
		
		int playerTotalPerformance = UnityScript.Lang.UnityBuiltins.parseInt(performancePackage + performanceTimeRemaining + PlayerCar_Script.countHurdleCollision);
		((Component)eObject).SendMessage("SetThisLevelPerformance", playerTotalPerformance);
		
		if (playerTotalPerformance >= 75)
			{
				((Component)eObject).SendMessage("SetThisLevelStars", 3);
				StarsOnThisPerformance(3, level);
			}
		else if (50 <= playerTotalPerformance && playerTotalPerformance < 75)
		{
			((Component)eObject).SendMessage("SetThisLevelStars", 2);
			StarsOnThisPerformance(2, level);
		}
		else if (25 <= playerTotalPerformance && playerTotalPerformance < 50)
		{
			((Component)eObject).SendMessage("SetThisLevelStars", 1);
			StarsOnThisPerformance(1, level);
		}
		else
		{
			((Component)eObject).SendMessage("SetThisLevelStars", 0);
		}
	}

	public virtual void StarsOnThisPerformance(int stars, int level)
	{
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
				MonoBehaviour.print("----- GameFinish_Script - should not run -----");
				break;
			}
		}
	}

	public virtual void Main()
	{
	}
}
