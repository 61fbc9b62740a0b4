/*
 * Counts down timeTaken while the selected player car stays inside this trigger, and sets
 * GameFinish_Script.gameFinished once the count goes below zero. The car must therefore stay in
 * the spot for about 40 seconds of scaled time.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverSpot : MonoBehaviour
{
	internal float timeTaken;

	private string carName;

	public GameOverSpot()
	{
		timeTaken = 40f;
	}

	public virtual void Start()
	{
		SetActiveCarName();
	}

	public virtual void OnTriggerStay(Collider collision)
	{
		// Looks up the child at the selected car's index under the colliding object's root and
		// compares its name with carName. This only matches when that root holds the player cars
		// as ordered children.
		if (collision.transform.root.GetChild(SettingsGame.GetSelectedCarNum() - 1).name == carName)
		{
			timeTaken -= Time.deltaTime;
			
			if (!(timeTaken >= 0))
			{
				print("Reached to finished ----------- ");
				GameFinish_Script.gameFinished = true;
			}
		}
	}

	/// <summary>
	/// Car numbers 1–4 map to PlayerCar01–PlayerCar04. Any other number leaves carName unset.
	/// </summary>
	public virtual void SetActiveCarName()
	{
		int selectedCarNum = SettingsGame.GetSelectedCarNum() - 1;
		switch (selectedCarNum)
		{
			case 0:
			{
				carName = "PlayerCar01";
				break;
			}
			
			case 1:
			{
				carName = "PlayerCar02";
				break;
			}
			
			case 2:
			{
				carName = "PlayerCar03";
				break;
			}
			
			case 3:
			{
				carName = "PlayerCar04";
				break;
			}
			
			default:
			{
				print("------- GameOverSpot - Should not run");
				break;
			}
		}
	}
}
