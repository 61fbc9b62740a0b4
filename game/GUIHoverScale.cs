/*
 * Enlarges a GUITexture's pixelInset by ScaleFator while it is pressed and eases it back when
 * released, using the same editor-mouse and touch split as the hover colour script. The rest rect
 * is read one second after Start, and Update does nothing until 1.2 s of frame time has
 * accumulated, so scaling always works from stored base values.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIHoverScale : MonoBehaviour {
	public float ScaleFator = 0.1f;
	public float ScaleSpeed = 0.5f;
	
	/// <summary>
	/// Rest position and size of the inset, read once by ReadRect.
	/// </summary>
	private float x;
	private float y;
	private float width;
	private float height;
	private float time;
	
	void Start () {
		Time.timeScale = 1f;
		// Any change to pixelInset made before this one-second delay becomes the rest size.
		Invoke("ReadRect",1);
	}
	void ReadRect(){
		x = guiTexture.pixelInset.x;
		y = guiTexture.pixelInset.y;
		width = guiTexture.pixelInset.width;
		height = guiTexture.pixelInset.height;
	}
	void Update () {
		// time is never reset, so after the first 1.2 s the guard no longer blocks.
		time+=Time.deltaTime;
		if(time<1.2f){
			return;
		}
		Rect rect = guiTexture.pixelInset;
		
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor){
			if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition)){
		
				// Scaling x and y as well as size keeps a centred rect centred: with x = −50,
				// width = 100 and factor 0.1 the target is x = −55, width = 110.
				rect.x=Mathf.Lerp(rect.x,x*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
				rect.y=Mathf.Lerp(rect.y,y*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
				rect.width=Mathf.Lerp(rect.width,width*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
				rect.height=Mathf.Lerp(rect.height,height*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
			}else {
				rect.x=Mathf.Lerp(rect.x,x,Time.deltaTime*100*ScaleSpeed);
				rect.y=Mathf.Lerp(rect.y,y,Time.deltaTime*100*ScaleSpeed);
				rect.width=Mathf.Lerp(rect.width,width,Time.deltaTime*100*ScaleSpeed);
				rect.height=Mathf.Lerp(rect.height,height,Time.deltaTime*100*ScaleSpeed);
			}
		}else if(Input.touchCount>0){
			// As with the colour script, later touches step from where earlier ones left rect, so
			// the last touch has the final say each frame.
			foreach(Touch touch in Input.touches){
				if(guiTexture.HitTest(touch.position)){
					rect.x=Mathf.Lerp(rect.x,x*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
					rect.y=Mathf.Lerp(rect.y,y*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
					rect.width=Mathf.Lerp(rect.width,width*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
					rect.height=Mathf.Lerp(rect.height,height*(1+ScaleFator),Time.deltaTime*100*ScaleSpeed);
				}else {
					rect.x=Mathf.Lerp(rect.x,x,Time.deltaTime*100*ScaleSpeed);
					rect.y=Mathf.Lerp(rect.y,y,Time.deltaTime*100*ScaleSpeed);
					rect.width=Mathf.Lerp(rect.width,width,Time.deltaTime*100*ScaleSpeed);
					rect.height=Mathf.Lerp(rect.height,height,Time.deltaTime*100*ScaleSpeed);
				}
			}
		}else {
				rect.x=Mathf.Lerp(rect.x,x,Time.deltaTime*100*ScaleSpeed);
				rect.y=Mathf.Lerp(rect.y,y,Time.deltaTime*100*ScaleSpeed);
				rect.width=Mathf.Lerp(rect.width,width,Time.deltaTime*100*ScaleSpeed);
				rect.height=Mathf.Lerp(rect.height,height,Time.deltaTime*100*ScaleSpeed);
		}
		
		guiTexture.pixelInset = rect;
	}
}
