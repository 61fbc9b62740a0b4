/*
 * Sizes a GUITexture's pixelInset from design width and height against a 1280×800 reference
 * (swapped in portrait), centres it on its position, and reapplies this every editor frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIScaling : MonoBehaviour {
	public float width;
	public float height;

	void Start () {		
		ApplyScale();
	}
	void ApplyScale(){
		float screenWidth = Screen.width > Screen.height ? 1280f : 800f;
		float screenHeight = Screen.width >Screen.height ? 800f : 1280f;
		Rect rc = new Rect( 0, 0, 0, 0);
		 // Scale is the mean of the width and height ratios; on 1920×1080 it is (1.5+1.35)/2 =
		 // 1.425.
		 rc.width = width * ((Screen.width/screenWidth) + (Screen.height / screenHeight))/2f;
        rc.height = height * ((Screen.width / screenWidth) + (Screen.height / screenHeight)) / 2f;
        rc.x = -rc.width / 2f;
        rc.y = -rc.height / 2f;
		guiTexture.pixelInset = rc;
	}
	void Update () {
		if(!Application.isPlaying){
			Start();
		}
	}
}
