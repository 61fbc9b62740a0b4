/*
 * Shows the on-screen accelerate button during active play, and each frame sets the static
 * raceApplied flag while a touch is on it. texRc[1] is the pressed texture and texRc[0] the
 * released one.
 */
using System;
using UnityEngine;

[Serializable]
public class PCRace : MonoBehaviour
{
	public GUITexture texRace;

	public Texture2D[] texRc;

	private Ray ray;

	[NonSerialized]
	public static bool raceApplied;


	public virtual void Start()
	{
		texRace.transform.gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
		{
			texRace.transform.gameObject.SetActive(true);
		}
		else
		{
			texRace.transform.gameObject.SetActive(false);
		}
		
		if (Input.touches.Length > 0)
		{
			// Stops at the first touch on the button, so one hit is enough to hold raceApplied
			// true for this frame.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (texRace.HitTest(Input.GetTouch(i).position))
				{
					texRace.texture = texRc[1];
					raceApplied = true;
					break;
				}
				else
				{
					texRace.texture = texRc[0];
					raceApplied = false;
				}
			}
		}
		else
		{
			texRace.texture = texRc[0];
			raceApplied = false;
		}
	}
}
