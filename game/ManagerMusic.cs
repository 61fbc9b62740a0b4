/*
 * Keeps one persistent music object across scene loads that owns a looping background track and a
 * skid sound, each on its own AudioSource added at runtime. Awake removes a duplicate, Start marks
 * the survivor persistent and builds the sources, and the other methods then start, pause, swap or
 * retune the background source. The methods that start playback check the stored sound flag first,
 * so turning sound off in settings blocks new playback.
 */
using UnityEngine;

public class ManagerMusic : MonoBehaviour { 
	public AudioClip backgroundMusic;
	public AudioClip backgroundMusicGamePlay;
	public AudioClip carMusic;
	public AudioClip skidMusic;
	AudioSource backgroundMusicAS;
	AudioSource backgroundMusicGamePlayAS;
	AudioSource carMusicAS;
	AudioSource skidMusicAS;
	
	[System.NonSerialized]
	public static float carSoundPitch;
	
	public virtual void Awake () {    	
		// Two objects with this tag means another music object is already alive, so this one
		// removes itself.
		if ( GameObject.FindGameObjectsWithTag("GameMusic").Length == 2 ) {
			print ("----------------------====== DELETE Music ======-------------");
			Destroy(gameObject);		
		} else {		
   			print ("----------------------====== Music ======-------------");		
   		}
    }
    
    public virtual void Start () { 
    	
    	print ("----------------------====== START Music ======-------------");
    	DontDestroyOnLoad(gameObject);    	
	    InitializeMusic();
    }
    
    public virtual void Update () {
    }
    
    public virtual void InitializeMusic () {
		
		print ("----------------------====== INITIALIZING Music ======-------------");
		
		carSoundPitch = 0;
		
    	PlayBackgroundMusic();
    	PlaySkiddingSound();
    }
    
    public virtual void PlayBackgroundMusic () {
    	// The source is only configured here and is not started; playback begins through
    	// PlayBgMusic or ChangeBgMusic. Every method below that touches backgroundMusicAS needs
    	// this to have run first, or the field is null.
    	backgroundMusicAS = (AudioSource)gameObject.AddComponent(typeof(AudioSource));	
    	backgroundMusicAS.loop = true;
		backgroundMusicAS.clip = backgroundMusic;
		backgroundMusicAS.playOnAwake = true;
		backgroundMusicAS.volume = 1.0f ;
		backgroundMusicAS.volume = SettingsGame.GetMusicVolume();
    }  
    
    public virtual void PlayBgMusic () {
    	if ( SettingsGame.GetIsSound () ) {
    		// The clip is reset only when nothing is playing, so a car clip already running from
    		// ChangeBgMusic(2) is left alone.
    		if (!backgroundMusicAS.isPlaying) {
   				backgroundMusicAS.clip = backgroundMusic;
				backgroundMusicAS.Play();
			}
		}		
    } 
    
    public virtual void StopBgMusic () {
		if (backgroundMusicAS.isPlaying)
			backgroundMusicAS.Pause ();
    }
    
    public virtual bool IsPlayingMusic () {
    	return backgroundMusicAS.isPlaying;
    }
    
    public virtual void ChangeBgMusic ( int flag ) {
    	if ( SettingsGame.GetIsSound () ) {
    	if ( flag == 1) {
    		backgroundMusicAS.Stop();
    		backgroundMusicAS.clip = backgroundMusic;
    		backgroundMusicAS.pitch = 1.0f;
    		backgroundMusicAS.volume = SettingsGame.GetMusicVolume();
    		backgroundMusicAS.Play();
    	} else if ( flag == 2) {    		
    		// Flag 2 swaps in the car clip at zero volume and pitch 0.65, so it stays silent until
    		// ChangeBgMusicVolume raises it; flags other than 1 and 2 do nothing.
    		backgroundMusicAS.Stop();
    		backgroundMusicAS.volume = 0;
    		backgroundMusicAS.pitch = 0.65f;
    		backgroundMusicAS.clip = carMusic;
    		backgroundMusicAS.Play();
    	}
    	}
    }
    
    public virtual void ChangeBgMusicVolume ( float pitch ) {
    	// Both values are fixed offsets of the argument: 1.5 gives volume 0.8 and pitch 0.7.
    	backgroundMusicAS.volume = pitch-0.7f;
    	backgroundMusicAS.pitch = pitch-0.8f;
    }    
    
    public virtual void PlaySkiddingSound () {
    	// This source is never started; it exists only to play one-shots in PlaySkidSound.
    	skidMusicAS = (AudioSource)gameObject.AddComponent(typeof(AudioSource));	
    	skidMusicAS.loop = true;
    	skidMusicAS.pitch = 0.7f;
		skidMusicAS.clip = skidMusic;
		skidMusicAS.volume = 0.1f ;
    }
    
    public virtual void PlaySkidSound () {
    	if ( SettingsGame.GetIsSound () )
			skidMusicAS.PlayOneShot(skidMusic, 0.03f);
    } 
    
}
