/*
 * Keeps only the back collider and the finish spot for the current level's slot, and destroys the
 * rest of both arrays.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverSpotCollection : MonoBehaviour
{
	public  GameObject[] startingPositionBackColliders;

	public  GameObject[] finishSpots;

	public virtual void Start()
	{
		spotToLoad();
	}

	public virtual void spotToLoad()
	{
		// Uses the same six-slot mapping as the camera: level 6 maps to 5 and level 7 maps to 0.
		int level = (SettingsGame.GetGameLevel() % 6) == 0 ? 5 : ((SettingsGame.GetGameLevel() % 6) - 1);
		startingPositionBackColliders[level].SetActive(true);
		finishSpots[level].SetActive(true);
		
		DestroyOthers(startingPositionBackColliders);
		DestroyOthers(finishSpots);
	}

	/// <summary>
	/// Relies on spotToLoad activating the chosen element first. Every element still inactive is
	/// then destroyed.
	/// </summary>
	public virtual void DestroyOthers(GameObject[] goArr)
	{
		for (int num = 0; num < goArr.Length; num++)
		{
			if (!goArr[num].active)
			{
				Destroy(goArr[num]);
			}
		}
	}
}
