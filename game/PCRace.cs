using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PCRace : MonoBehaviour
{
	public GUITexture texRace;

	public Texture2D[] texRc;

	private Ray ray;

	[NonSerialized]
	public static bool raceApplied;


	public PCRace()
	{
	}

	static PCRace()
	{
	}

	public virtual void Start()
	{
		((Component)((Component)this.texRace).transform).gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
		{
			((Component)((Component)this.texRace).transform).gameObject.SetActive(true);
		}
		else
		{
			((Component)((Component)this.texRace).transform).gameObject.SetActive(false);
		}
		
		if (((System.Array)Input.touches).Length > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (((GUIElement)this.texRace).HitTest((Vector3)Input.GetTouch(i).position))
				{
					this.texRace.texture = (Texture)this.texRc[1];
					PCRace.raceApplied = true;
					break;
				}
				else
				{
					this.texRace.texture = (Texture)this.texRc[0];
					PCRace.raceApplied = false;
				}
			}
		}
		else
		{
			this.texRace.texture = (Texture)this.texRc[0];
			PCRace.raceApplied = false;
		}
	}

	public virtual void Main()
	{
	}
}
