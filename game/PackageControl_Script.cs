/*
 * Tracks one package. The first time it collides with an object named Terrain, it takes 83 off the
 * shared package bar. Every frame it also activates the package for the current level and ends the
 * game once the bar falls below 250.
 */
using System;
using UnityEngine;

[Serializable]
public class PackageControl_Script : MonoBehaviour
{
	public bool firstEncounter;

	public  GameObject[] packages;


	public PackageControl_Script()
	{
		firstEncounter = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		packageToLoad();
		
		if (PlayerCar_Script.packageBarWidth < 250)
		{
			GameFinish_Script.gameFinished = true;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.name == "Terrain")
		{
			packageBarStatus();
		}
	}

	public virtual void packageBarStatus()
	{
		if (firstEncounter)
		{
			// The bar is lowered only while above 83, so it never goes below zero; for example,
			// 500 becomes 417.
			if (PlayerCar_Script.packageBarWidth > 83)
			{
				PlayerCar_Script.packageBarWidth -= 83;
			}
			
			firstEncounter = false;
		}
	}

	public virtual void packageToLoad()
	{
		// Uses a seven-slot mapping, unlike the six-slot one elsewhere: level 7 maps to 6 and
		// level 8 maps to 0.
		int level = (SettingsGame.GetGameLevel() % 7) == 0 ? 6 : ((SettingsGame.GetGameLevel() % 7) - 1);
		packages[level].SetActive(true); //show package
	}
}
