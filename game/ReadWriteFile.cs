/*
 * Treats the saved star string in SettingsGame as a row of single-digit counts, one character per
 * level, with levels numbered from 1. The static methods read that string fresh on every call,
 * pick or count characters, and write a rebuilt string back through SetGameStarsValues, so an
 * increment or unlock is stored at once. The component itself only removes duplicates, persists
 * across scenes and looks up a SettingsGame instance.
 */
using UnityEngine;

public class ReadWriteFile : MonoBehaviour { 
		
	SettingsGame gameSettings;
	
	public virtual void Awake () {    	
		if ( GameObject.FindGameObjectsWithTag("GameReadWrite")
				.Length == 2 ) {
			print ("----------------------====== DELETE RWF ======-------------");
			Destroy(gameObject);		
		} else {		
   			print ("----------------------====== RWF ======-------------");		
   		}
    }
    
    public virtual void Start () { 
    	
    	print ("----------------------====== START RWF ======-------------");
    	DontDestroyOnLoad(gameObject);
		InitializeValues();
    }
    
    public virtual void InitializeValues () { 
	
		print ("----------------------====== INITIALIZING RWF ======-------------");
		
		gameSettings = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
    }
    
   
	
	public static int GetTextOfLineNumber ( int lineNum ) {				
		
		string currentText = SettingsGame.GetGameStarsValues ();				
		// Character lineNum-1 is parsed as a number: with "203", lineNum 2 returns 0. A lineNum
		// outside 1..Length throws IndexOutOfRangeException, and a non-digit character makes
		// int.Parse throw.
		int returnInt = int.Parse ( currentText[lineNum-1].ToString () );
		
		print ( "GetTextOfLineNumber - Return: " + returnInt +
				" LineNum: " + lineNum + "  SavedData: " + currentText);		
		return returnInt;
	}
	
	
	public static int GetTextLengthOfLineNumber ( int lineNum ) {				
		
		string currentText = SettingsGame.GetGameStarsValues ();				
		// Each entry is one character, so the result is 1 whatever lineNum is.
		int returnInt = 1;
		
		print ( "GetTextLengthOfLineNumber - Return: " + returnInt +
				" LineNum: " + lineNum + "  SavedData: " + currentText);		
		return returnInt;
	}	
	
	
	public static string GetTextOfFile () {		
		
		string returnStr = SettingsGame.GetGameStarsValues ();		
		
		print ( "GetTextOfFile - SavedData: " + returnStr);		
		return returnStr;
	}
	
	
	public static int GetLineCount () {		
		
		string returnStr = SettingsGame.GetGameStarsValues ();
		// One character per level, so the length is the number of levels recorded.
		int returnInt = returnStr.Length;
		
		print ( "GetLineCount - Length: " + returnInt + " SavedData: " + returnStr);		
		return returnInt;
	}
	
	
	
	public static void AddOneToLineNumber ( int lineNum ) {
		string currentText = SettingsGame.GetGameStarsValues ();
		
		print ("AddOneToLineNumber:Before - Length: " + currentText.Length 
				+ "  SavedData: " + SettingsGame.GetGameStarsValues ());			
		
		string returnStr = string.Empty;
		
		// A level past the end adds a single "1", whatever the gap: "20" with lineNum 5 becomes
		// "201".
		if ( currentText.Length < lineNum ) {
		
			returnStr = currentText + "1";
			
		} else {	
			// Rebuilds the row character by character, replacing only the target: "120" with
			// lineNum 2 becomes "130". The new count is written as its full decimal text, so the
			// one-character-per-level layout holds only while it stays below 10.
			for (int i = 0; i < currentText.Length; i++  ) {		
				
				if (i  == ( lineNum - 1 ))
					returnStr = returnStr + (GetTextOfLineNumber (lineNum) + 1).ToString();
				else 
				returnStr = returnStr + GetTextOfLineNumber  ( i+ 1 );   	
			}	
	   	}
	   	SettingsGame.SetGameStarsValues ( returnStr );
	   	
	   	print ("AddOneToLineNumber:After - Length: " + currentText.Length 
				+ "  NewString: " + returnStr +  "  SavedData: " + SettingsGame.GetGameStarsValues ());			
	}
	
	public static void NewlyUnlockedLineNumber ( int lineNum ) {
		string currentText = SettingsGame.GetGameStarsValues ();
		
		print ("NewlyUnlockedLineNumber:Before - Length: " + currentText.Length 
				+ "  SavedData: " + SettingsGame.GetGameStarsValues ());			
		
		string returnStr = currentText;
		
		// Only ever grows the row: unlocking level 3 turns "21" into "210", while an existing
		// entry is written back unchanged.
		if ( currentText.Length < lineNum ) {
		
			returnStr = currentText + "0";
			
		 	
	   	}
	   	SettingsGame.SetGameStarsValues ( returnStr );
	   	
	   	print ("NewlyUnlockedLineNumber:After - Length: " + currentText.Length 
				+ "  NewString: " + returnStr +  "  SavedData: " + SettingsGame.GetGameStarsValues ());			
	}
	
}
