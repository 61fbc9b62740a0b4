/*
 * Sends MethodName once when a press that began over this GUITexture is released over it, like a
 * button click; releasing elsewhere or a cancelled touch drops the press without sending.
 */
using UnityEngine;

public class GUITouchUpEvent : MonoBehaviour {
	public GameObject classReference;
	public string MethodName;
	private bool touched =false;	
	private int tfid =-1;
	// Use this for initialization
	void Start () {
		if(classReference==null || MethodName==null){
			Debug.LogError("ClassReference and MethodName can't be null.");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform==RuntimePlatform.IPhonePlayer||Application.platform==RuntimePlatform.Android){
			foreach(Touch touch in Input.touches){
				// A new touch beginning on the texture replaces whichever finger was tracked
				// before.
				if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) ){
					tfid = touch.fingerId;
					touched = true;	
					break;
				}else if(touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position) && touched 
						&& tfid ==touch.fingerId ){
					// Reached only when the tracked finger lifts while still over the texture; the
					// state resets so one press yields one message.
					if(classReference != null && MethodName != null)
						classReference.SendMessage(MethodName);
					touched = false;
					tfid = -1;
					break;
				}else if((touch.phase == TouchPhase.Ended||touch.phase == TouchPhase.Canceled) && tfid ==touch.fingerId){
					touched = false;
					tfid = -1;
					break;
				}
				
			}
		}else{
			if( Input.GetMouseButtonDown(0)  && 	guiTexture.HitTest(Input.mousePosition) ){
				touched =true;
			}else if( Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition) && touched){
				if(classReference != null && MethodName != null)
					classReference.SendMessage(MethodName);
				touched =false;
			}else if( Input.GetMouseButtonUp(0)){
				touched =false;
			}
		}
		
		
		
	}
}
