using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PCBrakes : MonoBehaviour
{
	public GUITexture texBrake;

	public Texture2D[] texB;

	private Ray ray;

	[NonSerialized]
	public static bool brakesApplied;


	public PCBrakes()
	{
	}

	static PCBrakes()
	{
	}

	public virtual void Start()
	{
		((Component)((Component)this.texBrake).transform).gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
		{
			((Component)((Component)this.texBrake).transform).gameObject.SetActive(true);
		}
		else
		{
			((Component)((Component)this.texBrake).transform).gameObject.SetActive(false);
		}
		
		if (((System.Array)Input.touches).Length > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (((GUIElement)this.texBrake).HitTest((Vector3)Input.GetTouch(i).position))
				{
					this.texBrake.texture = (Texture)this.texB[1];
					PCBrakes.brakesApplied = true;
					break;
				}
				else
				{
					this.texBrake.texture = (Texture)this.texB[0];
					PCBrakes.brakesApplied = false;
				}
			}
		}
		else
		{
			this.texBrake.texture = (Texture)this.texB[0];
			PCBrakes.brakesApplied = false;
		}
	}

	public virtual void Main()
	{
	}
}
