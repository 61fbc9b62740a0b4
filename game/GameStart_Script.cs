/*
 * Resets the shared race state when the gameplay scene starts and shows an instructions panel with
 * a start button. Pressing the button sets the static startGame flag, which the touch controls and
 * the pause menu check before they show.
 */
using System;
using UnityEngine;

[Serializable]
public class GameStart_Script : MonoBehaviour
{
	public  GUISkin mainSkin;

    public Texture bgInstructions;

    public Font textFont;

	private ManagerMusic myMusicManager;

	private SettingsGame gameSettings;

	[NonSerialized]
	public static bool startGame;


	public virtual void Start()
	{
		// These statics survive scene loads, so the scoring inputs are restored here. A bar of 500
		// is full, and 25 is the full hurdle part of the score.
		PlayerCar_Script.packageBarWidth = 500;
		PlayerCar_Script.countHurdleCollision = 25;
		PlayerCar_Script.disableControls = false;
		GameFinish_Script.gameFinished = false;
		// Undoes the timeScale of 0 left by GameFinish_Script before the previous scene change.
		Time.timeScale = 1;
		
		myMusicManager = (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
		myMusicManager.SendMessage("ChangeBgMusic", 2);
		
		gameSettings = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
		// Clears the previous level's result, score, time and stars in SettingsGame before play
		// starts.
		gameSettings.SendMessage("SetGameOverState", 0);
		gameSettings.SendMessage("SetThisLevelPerformance", 0);
		gameSettings.SendMessage("SetThisLevelTimeRemaining", 0);
		gameSettings.SendMessage("SetThisLevelStars", 0);
		
		startGame = false;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		GUI.skin.GetStyle("NormalTextFont").font = textFont;
		// Font sizes follow screen width; a 1920-wide screen gives a label size of 64 and a button
		// size of 54.
		GUI.skin.label.fontSize = Screen.width / 30;
		GUI.skin.button.fontSize = Screen.width / 35;
		
		if (!startGame)
		{
			// The panel covers the middle two-thirds of the screen, with rounded corners.
			GUI.DrawTexture(new Rect(Screen.width / 6, Screen.height / 6, Screen.width / 1.5f, Screen.height / 1.5f), bgInstructions, ScaleMode.StretchToFill, true, 10f);
			
			// The style belongs to the shared skin, so its colour is restored after the yellow
			// label is drawn.
			Color previousColor = GUI.skin.GetStyle("NormalTextFont").normal.textColor;
			GUI.skin.GetStyle("NormalTextFont").normal.textColor = Color.yellow;
			
			GUI.Label(new Rect(Screen.width / 4.8f, Screen.height / 4, Screen.width / 1.7f, Screen.height / 2.2f), "You have to deliver 50% package on destination in time to complete the level",
			          GUI.skin.GetStyle("NormalTextFont"));
			
			GUI.skin.GetStyle("NormalTextFont").normal.textColor = previousColor;
			
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 1.62f, Screen.width / 2.8f, (Screen.height / 6)), string.Empty, GUI.skin.GetStyle("btnStart")))
			{
				startGame = true;
			}
		}
	}
}
