/*
 * Fades a GUITexture's colour toward hoverColor while it is pressed and back to its starting
 * colour otherwise. In the Windows or macOS editor it checks the held left mouse button over the
 * texture; on other platforms it checks each touch, and with no touches it fades back.
 */
using UnityEngine;

public class GUIHoverColor : MonoBehaviour {
	public Color hoverColor = new Color(90/255F,90/255F,90/255F,128/255F);
	public float FadeSpeed = 0.5f;
	private Color OriginalColor;
	void Start () {
		// Captured once at Start as the fade-back target, so colour changes made later by other
		// code are pulled back to this value.
		OriginalColor =guiTexture.color;
	}
	void Update () {
		Color col= guiTexture.color;
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor){
			if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition)){
				// The Lerp factor is deltaTime*100*FadeSpeed, clamped to 1 by Mathf.Lerp; at 60
				// fps and 0.5 it is about 0.83, so the colour almost reaches its target within a
				// frame or two.
				col.r=Mathf.Lerp(col.r,hoverColor.r,Time.deltaTime * 100*FadeSpeed);
				col.g=Mathf.Lerp(col.g,hoverColor.g,Time.deltaTime * 100*FadeSpeed);
				col.b=Mathf.Lerp(col.b,hoverColor.b,Time.deltaTime * 100*FadeSpeed);
				col.a=Mathf.Lerp(col.a,hoverColor.a,Time.deltaTime * 100*FadeSpeed);
			}else{
				col.r=Mathf.Lerp(col.r,OriginalColor.r,Time.deltaTime * 100*FadeSpeed);
				col.g=Mathf.Lerp(col.g,OriginalColor.g,Time.deltaTime * 100*FadeSpeed);
				col.b=Mathf.Lerp(col.b,OriginalColor.b,Time.deltaTime * 100*FadeSpeed);
				col.a=Mathf.Lerp(col.a,OriginalColor.a,Time.deltaTime * 100*FadeSpeed);
			}
		}else if(Input.touchCount>0){
			// Each touch applies its own step to col in turn, so with several touches the last one
			// in the list decides where that frame's colour ends.
			foreach(Touch touch in Input.touches){
				if(guiTexture.HitTest(touch.position)){
					col.r=Mathf.Lerp(col.r,hoverColor.r,Time.deltaTime * 100*FadeSpeed);
					col.g=Mathf.Lerp(col.g,hoverColor.g,Time.deltaTime * 100*FadeSpeed);
					col.b=Mathf.Lerp(col.b,hoverColor.b,Time.deltaTime * 100*FadeSpeed);
					col.a=Mathf.Lerp(col.a,hoverColor.a,Time.deltaTime * 100*FadeSpeed);
				}else{
					col.r=Mathf.Lerp(col.r,OriginalColor.r,Time.deltaTime * 100*FadeSpeed);
					col.g=Mathf.Lerp(col.g,OriginalColor.g,Time.deltaTime * 100*FadeSpeed);
					col.b=Mathf.Lerp(col.b,OriginalColor.b,Time.deltaTime * 100*FadeSpeed);
					col.a=Mathf.Lerp(col.a,OriginalColor.a,Time.deltaTime * 100*FadeSpeed);
				}
			}
		}
		else{
			col.r=Mathf.Lerp(col.r,OriginalColor.r,Time.deltaTime * 100*FadeSpeed);
			col.g=Mathf.Lerp(col.g,OriginalColor.g,Time.deltaTime * 100*FadeSpeed);
			col.b=Mathf.Lerp(col.b,OriginalColor.b,Time.deltaTime * 100*FadeSpeed);
			col.a=Mathf.Lerp(col.a,OriginalColor.a,Time.deltaTime * 100*FadeSpeed);
		}
		guiTexture.color =col;
	}
}
