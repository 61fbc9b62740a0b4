/*
 * Keeps one persistent sound-effects object whose single AudioSource, built in Start, plays the
 * button-click and game-start clips as one-shots while the stored sound flag is on. A second
 * object with the same tag destroys itself in Awake.
 */
using UnityEngine;

public class ManagerSound : MonoBehaviour { 
	public AudioClip btnClick;
	public AudioClip btnGameStart;
	
	AudioSource soundManagerAS;
	
	public virtual void Awake () {    	
		if ( GameObject.FindGameObjectsWithTag("GameSound").Length == 2 ) {
			print ("----------------------====== DELETE Sound ======-------------");
			Destroy(gameObject);		
		} else {		
   			print ("----------------------====== Sound ======-------------");		
   		}
    }
    
    public virtual void Start () { 
    	
    	print ("----------------------====== START Sound ======-------------");
    	DontDestroyOnLoad(gameObject);
	    gameObject.name = "__GameSound";
	    InitializeSound();
    }
    
    public virtual void InitializeSound () {
		
		print ("----------------------====== INITIALIZING Sound ======-------------");		
    	
    	PlayBackgroundSound();
    }
    
    public virtual void Update () {
    }

    		
    public virtual void PlayBackgroundSound () {
    	// The source has no clip of its own and only carries one-shots; its volume is read from
    	// settings once here and this class does not reread it.
    	soundManagerAS = (AudioSource)gameObject.AddComponent(typeof(AudioSource));	
    	soundManagerAS.loop = true;
		soundManagerAS.volume = SettingsGame.GetSoundVolume() ;
    }
    
    
    public virtual void BtnClickSoundPlay () {
    	if ( SettingsGame.GetIsSound () )
			soundManagerAS.PlayOneShot(btnClick);
    }
    
    public virtual void BtnGameStartSoundPlay () {
    	if ( SettingsGame.GetIsSound () )
			soundManagerAS.PlayOneShot(btnGameStart);
    }
}
