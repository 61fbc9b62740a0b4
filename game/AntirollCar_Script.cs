using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class AntirollCar_Script : MonoBehaviour
{
	public WheelCollider WheelL;

	public WheelCollider WheelR;

	public  float AntiRoll;

	public AntirollCar_Script()
	{
		AntiRoll = 5000f;
	}

	public virtual void FixedUpdate()
	{
		WheelHit hit = default(WheelHit);
		float travelL = 1f;
		float travelR = 1f;
		bool groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
		{
			travelL = (-((Component)WheelL).transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
		{
			travelR = (-((Component)WheelR).transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		
		float antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL)
		{
			((Component)this).rigidbody.AddForceAtPosition(((Component)WheelL).transform.up * -antiRollForce, ((Component)WheelL).transform.position);
		}
		
		if (groundedR)
		{
			((Component)this).rigidbody.AddForceAtPosition(((Component)WheelR).transform.up * antiRollForce, ((Component)WheelR).transform.position);
		}
	}

	public virtual void Main()
	{
	}
}
