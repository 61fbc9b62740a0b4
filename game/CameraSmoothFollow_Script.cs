/*
 * Follows the selected player car from behind, easing the camera's yaw and height toward the car
 * after each frame's movement. Start picks the target and places the camera at a preset yaw and
 * position for the current level's track slot. LateUpdate then replaces x and z entirely, so that
 * placement matters mostly for the yaw and height the easing starts from.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraSmoothFollow_Script : MonoBehaviour
{
	/// <summary>
	/// Set only by SetActiveCar. LateUpdate does nothing while it is null or destroyed.
	/// </summary>
	internal Transform target;

    /// <summary>
    /// Indexed by the 1-based selected car number minus one.
    /// </summary>
    public Transform[] targetCars;

	public  float distance;

	public  float height;

	/// <summary>
	/// Both damping values are lerp rates per second, scaled by Time.deltaTime. At 60 fps, a
	/// damping of 2 closes about 3% of the remaining gap each frame.
	/// </summary>
	public  float heightDamping;

	public  float rotationDamping;

	public  float currentHeight;

	public  float currentRotationAngle;

	public  Quaternion currentRotation;

	public  float wantedRotationAngle;

	public  float wantedHeight;

	public CameraSmoothFollow_Script()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	public virtual void Start()
	{
		SetActiveCar();
		// Levels cycle through six slots: level 1 maps to 0, level 6 (6 % 6 = 0) maps to 5, and
		// level 7 maps back to 0.
		int levelPostion = ((SettingsGame.GetGameLevel() % 6) == 0) ? 5 : ((SettingsGame.GetGameLevel() % 6) - 1);
		switch (levelPostion)
		{
			// Slot 0 keeps the camera where the scene placed it.
			case 0:
			{
				break;
			}
			
			case 1:
			{
				// Only x, z and yaw change here. The first LateUpdate overwrites x and z, so the
				// yaw and the unchanged height are what carry into the follow easing.
				Vector3 camPosition = gameObject.transform.position;
				camPosition.x = 1313.83f;
				gameObject.transform.position = camPosition;
				
				camPosition = gameObject.transform.position;
				camPosition.z = 820.957f;
				gameObject.transform.position = camPosition;
				
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.eulerAngles.x, 109f, gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 2:
			{
				Vector3 camPosition = gameObject.transform.position;
				camPosition.x = 212.2064f;
				gameObject.transform.position = camPosition;
				
				camPosition = gameObject.transform.position;
				camPosition.z = 349.0016f;
				gameObject.transform.position = camPosition;
				
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.eulerAngles.x, 105.29f, gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 3:
			{
				Vector3 camPosition = gameObject.transform.position;
				camPosition.x = 1202.724f;
				gameObject.transform.position = camPosition;
				
				camPosition = gameObject.transform.position;
				camPosition.z = 361.8909f;
				gameObject.transform.position = camPosition;
				
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.eulerAngles.x, 147.91f, gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 4:
			{
				Vector3 camPosition = gameObject.transform.position;
				camPosition.x = 872.7815f;
				gameObject.transform.position = camPosition;
				
				camPosition = gameObject.transform.position;
				camPosition.z = 783.1175f;
				gameObject.transform.position = camPosition;
				
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.eulerAngles.x, 228.9475f, gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 5:
			{
				Vector3 camPosition = gameObject.transform.position;
				// Slot 5 moves 25 units back along world z from the scene position instead of
				// using fixed coordinates.
				camPosition.z = camPosition.z - 25;
				gameObject.transform.position = camPosition;
				
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.eulerAngles.x, 180f, gameObject.transform.eulerAngles.z));
				break;
			}
			
			default:
			{
				print("----- should not run -----");
				break;
			}
		}
	}

	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		
		// Car number 4 raises the follow height to 11, and the field keeps that value for the rest
		// of this component's life.
		if (SettingsGame.GetSelectedCarNum() == 4)
		{
			height = 11f;
		}
		
		wantedRotationAngle = target.eulerAngles.y;
		wantedHeight = target.position.y + height;
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		// LerpAngle takes the short way across 0/360, so yaw 350 easing toward 10 passes through 0
		// rather than 180.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		// Starts at the target, backs off by distance along the eased yaw, then replaces only y
		// with the eased height. LookAt supplies the pitch.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 camPosition = transform.position;
		camPosition.y = currentHeight;
		transform.position = camPosition;
		transform.LookAt(target);
	}

	public virtual void SetActiveCar()
	{
		// Selected car 1 maps to targetCars[0]. A number outside 1..targetCars.Length throws.
		target = targetCars[SettingsGame.GetSelectedCarNum() - 1];
	}
}
