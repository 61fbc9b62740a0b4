/*
 * Runs the main menu. Start finds the sound, music and settings objects, reads the sound setting,
 * waits one frame and then switches the background music. Each public handler plays the click
 * sound, then either loads level select or opens a URL.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour
{

	
	public GUISkin mainSkin;
	
	public Texture bgTexture;
	public Font  textFont;
	
	private ManagerSound mySoundManager;
	private ManagerMusic myMusicManager;
	private SettingsGame gameSettings; 
	private bool soundValue = true;

	
	public virtual IEnumerator Start()
	{
		mySoundManager = (ManagerSound)FindObjectOfType(typeof(ManagerSound));
		myMusicManager = (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
		gameSettings = (SettingsGame)FindObjectOfType(typeof(SettingsGame)); 
		
		soundValue = SettingsGame.GetIsSound();
		
		// Yielding null delays the music change until the next frame.
		yield return (null);
		
		myMusicManager.SendMessage("ChangeBgMusic",1);
	}
	
	
	
	public virtual void  StartGame ()
	{
		//Play Button click Sound
		mySoundManager.SendMessage("BtnClickSoundPlay");
		Application.LoadLevel("SelectLevel");
	}

	public virtual void  MoreGames ()
	{
		//Play Button click Sound
		mySoundManager.SendMessage("BtnClickSoundPlay");
		Application.OpenURL("");
	}
	
	public virtual void  Rate ()
	{
		//Play Button click Sound
		mySoundManager.SendMessage("BtnClickSoundPlay");
		Application.OpenURL("");
	}
}
