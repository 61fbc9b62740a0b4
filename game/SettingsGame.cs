/*
 * Holds settings and progress (sound flag, volumes, level, unlocked levels, chosen car, last-level
 * results and the star string) as static fields mirrored in PlayerPrefs under fixed keys.
 * InitializeValues loads every field at Start; each static getter rereads its key, refreshes the
 * field and returns it, so a value written straight to PlayerPrefs is seen at once. Setters are
 * instance methods, except SetGameStarsValues, and update the field and its key together. As with
 * the managers, a second tagged copy destroys itself in Awake and the survivor persists across
 * scenes.
 */
using UnityEngine;

public class SettingsGame : MonoBehaviour {
	
	[System.NonSerialized]
	static int gameOverState;	
	[System.NonSerialized]
	static int thisLevelPerformance;
	[System.NonSerialized]
	static int thisLevelTimeRemaining;
	[System.NonSerialized]
	static int thisLevelStars;
	
	
	[System.NonSerialized]
	static bool isSoundEnabled = true;
	
	[System.NonSerialized]
	static float soundVolume = 1.0f;
	
	[System.NonSerialized]
	static float musicVolume = 1.0f;
	
	[System.NonSerialized]
	static float ticticVolume = 1.0f;
	
	[System.NonSerialized]
	static int gameLevel = 1;
	
	[System.NonSerialized]
	static int gameLevelsUnlocked = 1;
	
	[System.NonSerialized]
	static int selectedCar = 1;
	
	/// <summary>
	/// The default "0" is one level with zero stars, the form ReadWriteFile expects.
	/// </summary>
	[System.NonSerialized]
	static string gameStarsValues = "0";
	
	[System.NonSerialized]
	public static bool gameRunningFirstTime = true;

	
	public virtual void Awake () {    	
		if ( GameObject.FindGameObjectsWithTag("GameSettings")
				.Length == 2 ) {
			print ("----------------------====== DELETE SG ======-------------");
			Destroy(gameObject);		
		} else {		
   			print ("----------------------====== SG ======-------------");		
   		}
    }
    
    public virtual void Start () { 
    	
    	print ("----------------------====== START SG ======-------------");
    	DontDestroyOnLoad(gameObject);
		InitializeValues();
    }
    
    public virtual void InitializeValues () { 
	
		print ("----------------------====== INITIALIZING SG ======-------------");
		
		// The flag is stored as an int: 0 means off, any other value means on, and a missing key
		// means on.
		isSoundEnabled = (PlayerPrefs.GetInt("GameSoundIs", 1) == 0 ? false : true);
		
	    soundVolume = PlayerPrefs.GetFloat("GameSoundVolume", 1.0f);
    	
		musicVolume = PlayerPrefs.GetFloat("GameMusicVolume", 1.0f);
		
		ticticVolume = PlayerPrefs.GetFloat("GameTicticVolume", 1.0f);
		
		gameLevel = PlayerPrefs.GetInt("GameLevel", 1);
		
		gameLevelsUnlocked = PlayerPrefs.GetInt("GameLevelsUnlocked", 1);
		
		selectedCar = PlayerPrefs.GetInt("CarSelected", 1);
		
		gameOverState =  PlayerPrefs.GetInt("GameOverState", 0);
		
		thisLevelPerformance =  PlayerPrefs.GetInt("ThisLevelPerformance", 0);
		
		thisLevelTimeRemaining =  PlayerPrefs.GetInt("ThisLevelTimeRemaining", 0);
		
		thisLevelStars =  PlayerPrefs.GetInt("ThisLevelStars", 0);
		
		gameStarsValues =  PlayerPrefs.GetString("GameStarsValues", "0");
    }
    
    public virtual   void SetIsSound ( int flag ) {  
		
		isSoundEnabled = (flag == 0 ? false : true) ;
		// PlayerPrefs values are written to disk on PlayerPrefs.Save or a normal quit, so values
		// set since then are lost if the process ends abruptly.
		PlayerPrefs.SetInt("GameSoundIs", ( !isSoundEnabled ? 0 : 1 ));
	}
    
    public static bool GetIsSound () {        
		// Rereading the key makes the answer follow the stored value even if the field was changed
		// some other way.
		isSoundEnabled = (PlayerPrefs.GetInt("GameSoundIs", 1) == 0 ? false : true);
		return isSoundEnabled;
	}
	
	
	public virtual    void SetSoundVolume ( float volume ) {       
		
		soundVolume = volume;
		
		PlayerPrefs.SetFloat("GameSoundVolume", soundVolume);
	}
    
    public static float GetSoundVolume () {        
		
		soundVolume = PlayerPrefs.GetFloat("GameSoundVolume", 1.0f);
		return soundVolume;
	}
	
	
	public virtual    void SetMusicVolume ( float volume ) {      
		
		musicVolume = volume;
		
		PlayerPrefs.SetFloat("GameMusicVolume", musicVolume);
	}
    
    public static float GetMusicVolume () {        
		
		musicVolume = PlayerPrefs.GetFloat("GameMusicVolume", 1.0f);
		return musicVolume;
	}
	
	
	public virtual    void SetTicticVolume ( float volume ) {       
		
		ticticVolume = volume;
		
		PlayerPrefs.SetFloat("GameTicticVolume", ticticVolume);
	}
    
    public static float GetTicticVolume () {        
		
		ticticVolume = PlayerPrefs.GetFloat("GameTicticVolume", 1.0f);
		return ticticVolume;
	}
	
	
	public virtual    void SetGameLevel ( int level ) {       
		
		gameLevel = level;
		
		PlayerPrefs.SetInt("GameLevel", gameLevel);
	}
    
    public static int GetGameLevel () {        
		
		// The default here is 0, while InitializeValues falls back to 1 for the same key, so a
		// level never saved reads as 0 through this getter.
		gameLevel = PlayerPrefs.GetInt("GameLevel", 0);
		return gameLevel;
	}
	
	
	public virtual    void SetGameLevelsUnlocked ( int levelUnlock ) {       
		
		gameLevelsUnlocked = levelUnlock;
		
		PlayerPrefs.SetInt("GameLevelsUnlocked", gameLevelsUnlocked);
	}
    
    public static int GetGameLevelsUnlocked () {        
		
		// With no saved value, one level counts as unlocked.
		gameLevelsUnlocked = PlayerPrefs.GetInt("GameLevelsUnlocked", 1);
		return gameLevelsUnlocked;
	}
	
	
	public virtual    void SetSelectedCarNum ( int carNum ) {       
		
		print ("CarSelected: " + carNum);
		selectedCar = carNum;
		
		PlayerPrefs.SetInt("CarSelected", selectedCar);
	}
    
    public static int GetSelectedCarNum () {        
		
		selectedCar = PlayerPrefs.GetInt("CarSelected", 1);
		return selectedCar;
	}
    
    
    
    public virtual    void SetGameOverState ( int state ) {       
		
		gameOverState = state;
		
		PlayerPrefs.SetInt("GameOverState", gameOverState);
	}
    
    public static int GetGameOverState () {        
		
		gameOverState = PlayerPrefs.GetInt("GameOverState", 0);
		return gameOverState;
	}
	
	
	public virtual    void SetThisLevelPerformance ( int score ) {       
		
		thisLevelPerformance = score;
		
		PlayerPrefs.SetInt("ThisLevelPerformance", thisLevelPerformance);
	}
    
    public static int GetThisLevelPerformance () {        
		
		thisLevelPerformance = PlayerPrefs.GetInt("ThisLevelPerformance", 0);
		return thisLevelPerformance;
	}
	
	
	public virtual    void SetThisLevelTimeRemaining ( int timeR ) {       
		
		thisLevelTimeRemaining = timeR;
		
		PlayerPrefs.SetInt("ThisLevelTimeRemaining", thisLevelTimeRemaining);
	}
    
    public static int GetThisLevelTimeRemaining () {        
		
		thisLevelTimeRemaining = PlayerPrefs.GetInt("ThisLevelTimeRemaining", 0);
		return thisLevelTimeRemaining;
	}
	
	
	public virtual    void SetThisLevelStars ( int stars ) {       
		
		thisLevelStars = stars;
		
		PlayerPrefs.SetInt("ThisLevelStars", thisLevelStars);
	}
    
    public static int GetThisLevelStars () {        
		
		thisLevelStars = PlayerPrefs.GetInt("ThisLevelStars", 0);
		return thisLevelStars;
	}
	
	
	/// <summary>
	/// Static so ReadWriteFile can call it without an instance; the whole string is replaced, so
	/// callers must pass the complete rebuilt row.
	/// </summary>
	public static void SetGameStarsValues ( string stars ) {       
		
		gameStarsValues = stars;
		print ("SG - SetGameStarsValues: " + gameStarsValues);
		
		PlayerPrefs.SetString("GameStarsValues", gameStarsValues);
	}
    
    public static string GetGameStarsValues () {        
		
		// ReadWriteFile calls this on each of its operations, several times per increment, and
		// each call logs the value read.
		gameStarsValues = PlayerPrefs.GetString("GameStarsValues", "0");
		print ("SG - GetGameStarsValues: " + gameStarsValues);
		return gameStarsValues;
	}
    
}
