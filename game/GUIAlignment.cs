/*
 * Positions a GUITexture in viewport coordinates from a chosen edge or the centre plus percentage
 * offsets, and reruns every frame in the editor so inspector changes show at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIAlignment : MonoBehaviour {
	public enum GUIVerticalAlignment{
		Top,Middle,Bottom
	}
	public enum GUIHorizontalAlignment{
		Left,Middle,Right
	}
	public GUIVerticalAlignment verticalAlignment = GUIVerticalAlignment.Middle;
	public GUIHorizontalAlignment horizontalAlignment = GUIHorizontalAlignment.Middle;
	public float xOffsset ;
	public float yOffsset;
	void Start () {
		Time.timeScale =1;
		if(!Application.isPlaying){
			Allign();
		}else{
			// In play mode the alignment runs 0.3 s later and reads pixelInset as it is at that
			// moment.
			Invoke("Allign",0.3f);
		}
		
	}
	void Allign(){
		// Offsets are percent of screen size; for Left, x = (offset% of width − inset.x)/width,
		// e.g. 10% on 1000 px with inset.x −50 gives (100+50)/1000 = 0.15.
		float x=(xOffsset*Screen.width/100-guiTexture.pixelInset.x)/Screen.width;
		if(horizontalAlignment==GUIHorizontalAlignment.Right){
			x=1-(xOffsset*Screen.width/100-guiTexture.pixelInset.x)/Screen.width;
		}else if(horizontalAlignment==GUIHorizontalAlignment.Middle){
			// Middle ignores pixelInset and only shifts from 0.5 by the offset percentage.
			x=0.5F+(xOffsset*Screen.width/100)/Screen.width;
		}
		
		float y=(yOffsset*Screen.height/100-guiTexture.pixelInset.y)/Screen.height;
		if(verticalAlignment==GUIVerticalAlignment.Top){
			y=1-(yOffsset*Screen.height/100-guiTexture.pixelInset.y)/Screen.height;
		}else if(verticalAlignment==GUIVerticalAlignment.Middle){
			y=0.5F+(yOffsset*Screen.height/100)/Screen.height;
		}
		// z is taken from the world position so draw order stays as set.
		transform.localPosition = new Vector3(x,y,transform.position.z);
	}
	void Update () {
		if(!Application.isPlaying){
			Start();
		}
	}
}
