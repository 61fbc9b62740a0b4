/*
 * Draws a pause button during the race. Once paused, it draws a menu with resume, replay and
 * main-menu buttons and freezes time and car controls while the menu is open. Button presses only
 * set flags, and the same OnGUI pass then applies them. Each applied flag restores timeScale and
 * controls before play continues or another scene is loaded. Pausing also shows the ad banner and
 * an interstitial, and resuming hides the banner.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseController_Script : MonoBehaviour
{
	public GUISkin mainSkin;

	public bool paused;

	public bool resumed;

	public bool restarted;

	public bool called_mainMenu;

    public Texture bgPause;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		// Sizes follow screen width; a 1920-wide screen gives a heading of 120 and normal text of
		// 80.
		GUI.skin.GetStyle("HeadingTextFont").fontSize = Screen.width / 16;
		GUI.skin.GetStyle("NormalTextFont").fontSize = Screen.width / 24;
		GUI.skin.label.fontSize = GUI.skin.GetStyle("NormalTextFont").fontSize;
		GUI.skin.button.fontSize = Screen.width / 35;
		
		if (GameStart_Script.startGame)
		{
			if (paused)
			{
				// Set again on every OnGUI call while paused, so time stays frozen even if
				// something else changes it.
				Time.timeScale = 0;
				
				GUI.DrawTexture(new Rect(Screen.width / 6, Screen.height / 6, Screen.width / 1.5f, Screen.height / 1.5f), bgPause, ScaleMode.StretchToFill, true, 10f);
				
				if (GUI.Button(new Rect((Screen.width / 3.35f), (Screen.height / 3.6f), (Screen.width / 2.4f), (Screen.height / 6.5f)), string.Empty, GUI.skin.GetStyle("btnResume")))
				{
					resumed = true;
					AdsManager.SharedObject().HideBanner();
				}
				
				if (GUI.Button(new Rect((Screen.width / 3.35f), (Screen.height / 2.3f), (Screen.width / 2.4f), (Screen.height / 6.3f)), string.Empty, GUI.skin.GetStyle("btnReplay")))
				{
					restarted = true;
				}
				
				if (GUI.Button(new Rect((Screen.width / 3.35f), (Screen.height / 1.7f), (Screen.width / 2.4f), (Screen.height / 6.5f)), string.Empty, GUI.skin.GetStyle("btnMenu")))
				{
					called_mainMenu = true;
				}
				
				// Flags are applied in the same pass in which their buttons were pressed, then
				// cleared so they fire once.
				if (resumed)
				{
					Time.timeScale = 1;
					PlayerCar_Script.disableControls = false;
					resumed = false;
					paused = false;
				}
				
				if (restarted)
				{
					Time.timeScale = 1;
					PlayerCar_Script.disableControls = false;
					// Code after LoadLevel still runs in this call, so the flags and the package
					// bar are reset before the scene changes.
					Application.LoadLevel("GamePlayScene");
					restarted = false;
					paused = false;
					PlayerCar_Script.packageBarWidth = 500;
				}
				
				if (called_mainMenu)
				{
					Time.timeScale = 1;
					PlayerCar_Script.disableControls = false;
					Application.LoadLevel("Mainmenu");
					called_mainMenu = false;
					paused = false;
					PlayerCar_Script.packageBarWidth = 500;
				}
			}
			else
			{
				// The pause button is hidden whenever disableControls is set. This script sets
				// that flag itself while paused.
				if (!PlayerCar_Script.disableControls)
				{
					// Both sides are taken from screen width, so the button stays close to square
					// on any aspect ratio.
					if (GUI.Button(new Rect(Screen.width - Screen.width / 8.1f, (Screen.height / 5), Screen.width / 9.6f, Screen.width / 9.2f), string.Empty, GUI.skin.GetStyle("btnPause")))
					{
						paused = true;
						PlayerCar_Script.disableControls = true;
						AdsManager.SharedObject().ShowBanner();
						AdsManager.SharedObject().ShowInterstitialAd();
					}
				}
			}
		}
	}
}
