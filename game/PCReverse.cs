using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PCReverse : MonoBehaviour
{
	public GUITexture texReverse;

	public Texture2D[] texRv;

	private Ray ray;

	[NonSerialized]
	public static bool reverseApplied;


	public PCReverse()
	{
	}

	static PCReverse()
	{
	}

	public virtual void Start()
	{
		((Component)((Component)this.texReverse).transform).gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
		{
			((Component)((Component)this.texReverse).transform).gameObject.SetActive(true);
		}
		else
		{
			((Component)((Component)this.texReverse).transform).gameObject.SetActive(false);
		}
		
		if (((System.Array)Input.touches).Length > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (((GUIElement)this.texReverse).HitTest((Vector3)Input.GetTouch(i).position))
				{
					this.texReverse.texture = (Texture)this.texRv[1];
					PCReverse.reverseApplied = true;
					break;
				}
				else
				{
					this.texReverse.texture = (Texture)this.texRv[0];
					PCReverse.reverseApplied = false;
				}
			}
		}
		else
		{
			this.texReverse.texture = (Texture)this.texRv[0];
			PCReverse.reverseApplied = false;
		}
	}

	public virtual void Main()
	{
	}
}
