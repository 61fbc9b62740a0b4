/*
 * Waits one second, then loads gameplay; the level select screen comes through here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		
		print("LoadingScene yield wait End" );
		
		
		Application.LoadLevel("GamePlayScene");
	}

}
