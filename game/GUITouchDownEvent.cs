/*
 * Sends MethodName to classReference through SendMessage on the frame a press starts over this
 * GUITexture: a touch in the Began phase on iOS or Android, a left mouse press elsewhere.
 */
using UnityEngine;

public class GUITouchDownEvent : MonoBehaviour {
	public GameObject classReference;
	public string MethodName;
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
				if( touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) ){
					if(classReference != null && MethodName != null)
						classReference.SendMessage(MethodName);
					// Stops after the first hit, so at most one message is sent per frame even if
					// several new touches land on it.
					break;
				}
			}
		}else{
			if( Input.GetMouseButtonDown(0)  && guiTexture.HitTest(Input.mousePosition) ){
				if(classReference != null && MethodName != null)
					classReference.SendMessage(MethodName);
			}
		}
		
		
	}
}
