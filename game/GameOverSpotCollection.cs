using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class GameOverSpotCollection : MonoBehaviour
{
	public  GameObject[] startingPositionBackColliders;

	public  GameObject[] finishSpots;

	public GameOverSpotCollection()
	{
	}

	public virtual void Start()
	{
		spotToLoad();
	}

	public virtual void spotToLoad()
	{
		int level = (SettingsGame.GetGameLevel() % 6) == 0 ? 5 : ((SettingsGame.GetGameLevel() % 6) - 1);
		startingPositionBackColliders[level].SetActive(true);
		finishSpots[level].SetActive(true);
		
		DestroyOthers(startingPositionBackColliders);
		DestroyOthers(finishSpots);
	}

	public virtual void DestroyOthers(GameObject[] goArr)
	{
		int num = 0;
		GameObject[] gameObjects = goArr;
		for (int length = ((System.Array)gameObjects).Length; num < length; num++)
		{
			if (!gameObjects[num].active)
			{
				Destroy(gameObjects[num]);
			}
		}
	}

	public virtual void Main()
	{
	}
}
