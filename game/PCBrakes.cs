/*
 * Shows the on-screen brake button only while the race has started and controls are enabled. Each
 * frame it sets the static brakesApplied flag when any touch is on the button, using texB[1] as
 * the pressed texture and texB[0] as the released one.
 */
using System;
using UnityEngine;

[Serializable]
public class PCBrakes : MonoBehaviour
{
	public GUITexture texBrake;

	public Texture2D[] texB;

	private Ray ray;

	[NonSerialized]
	public static bool brakesApplied;


	public virtual void Start()
	{
		texBrake.transform.gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
		{
			texBrake.transform.gameObject.SetActive(true);
		}
		else
		{
			texBrake.transform.gameObject.SetActive(false);
		}
		
		if (Input.touches.Length > 0)
		{
			// The break keeps the pressed state once any touch hits the button. Earlier touches
			// that miss only set the released state for a moment.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (texBrake.HitTest(Input.GetTouch(i).position))
				{
					texBrake.texture = texB[1];
					brakesApplied = true;
					break;
				}
				else
				{
					texBrake.texture = texB[0];
					brakesApplied = false;
				}
			}
		}
		else
		{
			texBrake.texture = texB[0];
			brakesApplied = false;
		}
	}
}
