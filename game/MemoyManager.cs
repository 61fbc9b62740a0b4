/*
 * On a low-memory message, logs it, unloads unused assets and forces a garbage collection; the
 * message text itself is not used.
 */
using UnityEngine;

public class MemoyManager : MonoBehaviour 
{
	#region iOS Memory Manager
	public void ReceivedMemoryWarning(string message)
	{
		Debug.Log("Memory Manager RECEIVED LOW MEMORY WARNING!");

		Resources.UnloadUnusedAssets();
		System.GC.Collect();		
	}
	#endregion
}
