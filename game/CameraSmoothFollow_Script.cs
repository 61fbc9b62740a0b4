using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraSmoothFollow_Script : MonoBehaviour
{
	internal Transform target;

    public Transform[] targetCars;

	public  float distance;

	public  float height;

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
		int levelPostion = ((SettingsGame.GetGameLevel() % 6) == 0) ? 5 : ((SettingsGame.GetGameLevel() % 6) - 1);
		switch (levelPostion)
		{
			case 0:
			{
				break;
			}
			
			case 1:
			{
				float zPosCam = 1313.83f;
				Vector3 camPosition = ((Component)this).gameObject.transform.position;
				camPosition.x = zPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				float xPosCam = 820.957f;
				camPosition = ((Component)this).gameObject.transform.position;
				camPosition.z = xPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				((Component)this).gameObject.transform.rotation = Quaternion.Euler(new Vector3(((Component)this).gameObject.transform.eulerAngles.x, 109f, ((Component)this).gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 2:
			{
				float zPosCam = 212.2064f;
				Vector3 camPosition = ((Component)this).gameObject.transform.position;
				camPosition.x = zPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				float xPosCam = 349.0016f;
				camPosition = ((Component)this).gameObject.transform.position;
				camPosition.z = xPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				((Component)this).gameObject.transform.rotation = Quaternion.Euler(new Vector3(((Component)this).gameObject.transform.eulerAngles.x, 105.29f, ((Component)this).gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 3:
			{
				float zPosCam = 1202.724f;
				Vector3 camPosition = ((Component)this).gameObject.transform.position;
				camPosition.x = zPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				float xPosCam = 361.8909f;
				camPosition = ((Component)this).gameObject.transform.position;
				camPosition.z = xPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				((Component)this).gameObject.transform.rotation = Quaternion.Euler(new Vector3(((Component)this).gameObject.transform.eulerAngles.x, 147.91f, ((Component)this).gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 4:
			{
				float zPosCam = 872.7815f;
				Vector3 camPosition = ((Component)this).gameObject.transform.position;
				camPosition.x = zPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				float xPosCam = 783.1175f;
				camPosition = ((Component)this).gameObject.transform.position;
				camPosition.z = xPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				((Component)this).gameObject.transform.rotation = Quaternion.Euler(new Vector3(((Component)this).gameObject.transform.eulerAngles.x, 228.9475f, ((Component)this).gameObject.transform.eulerAngles.z));
				break;
			}
			
			case 5:
			{
				float xPosCam = ((Component)this).gameObject.transform.position.z - 25;
				Vector3 camPosition = ((Component)this).gameObject.transform.position;
				camPosition.z = xPosCam;
				((Component)this).gameObject.transform.position = camPosition;
				
				((Component)this).gameObject.transform.rotation = Quaternion.Euler(new Vector3(((Component)this).gameObject.transform.eulerAngles.x, 180f, ((Component)this).gameObject.transform.eulerAngles.z));
				break;
			}
			
			default:
			{
				MonoBehaviour.print("----- should not run -----");
				break;
			}
		}
	}

	public virtual void LateUpdate()
	{
		if (!((UnityEngine.Object)target))
		{
			return;
		}
		
		if (SettingsGame.GetSelectedCarNum() == 4)
		{
			height = 11f;
		}
		
		wantedRotationAngle = target.eulerAngles.y;
		wantedHeight = target.position.y + height;
		currentRotationAngle = ((Component)this).transform.eulerAngles.y;
		currentHeight = ((Component)this).transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		((Component)this).transform.position = target.position;
		((Component)this).transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 camPosition = ((Component)this).transform.position;
		camPosition.y = currentHeight;
		((Component)this).transform.position = camPosition;
		((Component)this).transform.LookAt(target);
	}

	public virtual void SetActiveCar()
	{
		target = targetCars[SettingsGame.GetSelectedCarNum() - 1];
	}

	public virtual void Main()
	{
	}
}
