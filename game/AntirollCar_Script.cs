/*
 * Keeps the car from rolling over by comparing how far the two wheels' suspensions have dropped on
 * each physics step. It then pushes the body down on the side that has dropped further and up on
 * the other side, with a strength set by AntiRoll.
 */
using UnityEngine;
using System;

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
			// Travel is the wheel's drop below the collider's origin, less the radius, as a
			// fraction of suspensionDistance. A wheel that is not grounded keeps 1, so it counts
			// as fully dropped.
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
		{
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		
		// For example, travelL 0.8 and travelR 0.3 give 0.5 × 5000 = 2500, which pushes the left
		// side down and the right side up along each wheel's up axis. A wheel in the air gets no
		// force.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL)
		{
			rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
		}
		
		if (groundedR)
		{
			rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
		}
	}
}
