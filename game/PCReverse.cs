/*
 * Shows the on-screen reverse button during active play, and each frame sets the static
 * reverseApplied flag while a touch is on it. texRv[1] is the pressed texture and texRv[0] the
 * released one.
 */
using System;
using UnityEngine;

[Serializable]
public class PCReverse : MonoBehaviour
{
	public GUITexture texReverse;

	public Texture2D[] texRv;

	private Ray ray;

	[NonSerialized]
	public static bool reverseApplied;


	public virtual void Start()
	{
		texReverse.transform.gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
		{
			texReverse.transform.gameObject.SetActive(true);
		}
		else
		{
			texReverse.transform.gameObject.SetActive(false);
		}
		
		if (Input.touches.Length > 0)
		{
			// Scans every touch until one is on the button. Only when none is does the released
			// state stand.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (texReverse.HitTest(Input.GetTouch(i).position))
				{
					texReverse.texture = texRv[1];
					reverseApplied = true;
					break;
				}
				else
				{
					texReverse.texture = texRv[0];
					reverseApplied = false;
				}
			}
		}
		else
		{
			texReverse.texture = texRv[0];
			reverseApplied = false;
		}
	}
}
