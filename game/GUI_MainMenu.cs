/*
 * Draws the main menu with immediate-mode GUI on each OnGUI pass: a full-screen background, a
 * button panel, the title, and three image buttons separated by lines. Every size comes from
 * GetValue, which scales design pixels for a 1280-wide layout to the current screen width. Buttons
 * play a click sound through the object found as __GameSound in Start, then load the SelectLevel
 * scene or open an external page.
 */
using UnityEngine;

public class GUI_MainMenu : MonoBehaviour {
	public Texture titleTexture;
	public Texture buttonsBGTexture;
	public Texture backgoundTexture;
	
	public Texture lineSeparater;
	public GUIStyle playButtonStyle;
	public GUIStyle rateButtonStyle;
	public GUIStyle moreButtonStyle;
	
	private GameObject mySoundManager;
	
	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),backgoundTexture);
		float x,y,width,height;
		
		// The panel top is 393/2.2 ≈ 178.6 design px, under half the title height.
		y = GetValue(393) /2.2f;
		width = GetValue(799);
		height = GetValue(744);
		// Centred on 831 design px rather than 1280, so the column sits left of centre; at 1280
		// width the play button x is 415.5 − 171.5 = 244.
		x = GetValue(831)/2-width/2;
		GUI.DrawTexture(new Rect(x,y,width,height),buttonsBGTexture);
		
		x = 0;
		// Drawn after the panel so the title overlaps it, starting 30 design px above the screen
		// top.
		y = GetValue(-30);
		width = GetValue(831);
		height = GetValue(393);
		GUI.DrawTexture(new Rect(x,y,width,height),titleTexture);
		
		y = GetValue(393) /2.2f;
		// The play button starts at twice the panel top, about 357 design px.
		y *=2;
		width = GetValue(343);
		height = GetValue(91);
		x = GetValue(831)/2-width/2;
		if(GUI.Button(new Rect(x,y,width,height),string.Empty,playButtonStyle)){
			mySoundManager.SendMessage("BtnClickSoundPlay");
			Application.LoadLevel("SelectLevel");
		}
		
		
		// Each later element moves down by the previous element's height plus a 20 design px gap.
		y += (height + GetValue(20));
		width = GetValue(343);
		height = GetValue(4);
		x = GetValue(831)/2-width/2;
		GUI.DrawTexture(new Rect(x,y,width,height),lineSeparater);
		
		
		y += (height +GetValue(20));
		width = GetValue(343);
		height = GetValue(91);
		x = GetValue(831)/2-width/2;
		if(GUI.Button(new Rect(x,y,width,height),string.Empty,rateButtonStyle)){
			mySoundManager.SendMessage("BtnClickSoundPlay");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenlevex.transporter.cargo.truck");
		}
		
		y += (height + GetValue(20));
		width = GetValue(343);
		height =GetValue(4);
		x = GetValue(831)/2-width/2;
		GUI.DrawTexture(new Rect(x,y,width,height),lineSeparater);
		
		
		y += (height +GetValue(20));
		width = GetValue(343);
		height = GetValue(91);
		x = GetValue(831)/2-width/2;
		if(GUI.Button(new Rect(x,y,width,height),string.Empty,moreButtonStyle)){
			mySoundManager.SendMessage("BtnClickSoundPlay");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
		

	}
	
	float GetValue(float v){
			// Only the width drives scaling, e.g. on a 1920-wide screen GetValue(343) = 514.5
			// whatever the screen height.
			return v *Screen.width/1280;
	}
	
	void Start(){
		mySoundManager = GameObject.Find("__GameSound");
	}
	
	
}
