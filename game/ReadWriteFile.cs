using UnityEngine;

public class ReadWriteFile : MonoBehaviour { 
		
	SettingsGame eObject;
	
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
		
		eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
    }
    
   
	
	public static int GetTextOfLineNumber ( int lineNum ) {				
		
		string currentText = SettingsGame.GetGameStarsValues ();				
		int returnStr = int.Parse ( currentText[lineNum-1].ToString () );
		
		print ( "GetTextOfLineNumber - Return: " + returnStr +
				" LineNum: " + lineNum + "  SavedData: " + currentText);		
		return returnStr;
	}
	
	
	public static int GetTextLengthOfLineNumber ( int lineNum ) {				
		
		string currentText = SettingsGame.GetGameStarsValues ();				
		int returnStr = 1;
		
		print ( "GetTextLengthOfLineNumber - Return: " + returnStr +
				" LineNum: " + lineNum + "  SavedData: " + currentText);		
		return returnStr;
	}	
	
	
	public static string GetTextOfFile () {		
		
		string returnStr = SettingsGame.GetGameStarsValues ();		
		
		print ( "GetTextOfFile - SavedData: " + returnStr);		
		return returnStr;
	}
	
	
	public static int GetLineCount () {		
		
		string returnStr = SettingsGame.GetGameStarsValues ();
		int returnInt = returnStr.Length;
		
		print ( "GetLineCount - Length: " + returnInt + " SavedData: " + returnStr);		
		return returnInt;
	}
	
	
	
	public static void AddOneToLineNumber ( int lineNum ) {
		string currentText = SettingsGame.GetGameStarsValues ();
		
		print ("AddOneToLineNumber:Before - Length: " + currentText.Length 
				+ "  SavedData: " + SettingsGame.GetGameStarsValues ());			
		
		string returnNum = string.Empty;
		
		if ( currentText.Length < lineNum ) {
		
			returnNum = currentText + "1";
			
		} else {	
			for (int i = 0; i < currentText.Length; i++  ) {		
				
				if (i  == ( lineNum - 1 ))
					returnNum = returnNum + (GetTextOfLineNumber (lineNum) + 1).ToString();
				else 
				returnNum = returnNum + GetTextOfLineNumber  ( i+ 1 );   	
			}	
	   	}
	   	SettingsGame.SetGameStarsValues ( returnNum );
	   	
	   	print ("AddOneToLineNumber:After - Length: " + currentText.Length 
				+ "  NewString: " + returnNum +  "  SavedData: " + SettingsGame.GetGameStarsValues ());			
	}
	
	public static void NewlyUnlockedLineNumber ( int lineNum ) {
		string currentText = SettingsGame.GetGameStarsValues ();
		
		print ("NewlyUnlockedLineNumber:Before - Length: " + currentText.Length 
				+ "  SavedData: " + SettingsGame.GetGameStarsValues ());			
		
		string returnNum = currentText;
		
		if ( currentText.Length < lineNum ) {
		
			returnNum = currentText + "0";
			
		 	
	   	}
	   	SettingsGame.SetGameStarsValues ( returnNum );
	   	
	   	print ("NewlyUnlockedLineNumber:After - Length: " + currentText.Length 
				+ "  NewString: " + returnNum +  "  SavedData: " + SettingsGame.GetGameStarsValues ());			
	}
	
}
