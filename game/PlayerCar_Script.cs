/*
 * Drives the player's car through its two front wheel colliders. Each frame Update derives engine
 * RPM from wheel speed and the current gear, lets ShiftGears adjust the gear, sets sound pitch and
 * applies torque and steering. Torque direction comes from speedFactor, which OnGUI sets from the
 * race, brake and reverse flags once the game starts, while also drawing the scaled package bar.
 * Start sets the selected car's center of mass and moves the car to its level's start spot.
 */
using UnityEngine;
[System.Serializable]
public class PlayerCar_Script : MonoBehaviour {
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f; //The maximum RPM the Engine will get before shifting gears
	public float MinEngineRPM = 1000.0f; //The minimum RPM the Engine will drop to before shifting gears
	public float speedFactor;
	private float EngineRPM;
	public static bool disableControls = false; // for export
	public static int packageBarWidth = 500; // variable for package bar width - package items count dependant
	/// <summary>
	/// Static, so all instances share it and it survives scene loads; each Hurdle collision lowers
	/// it by one.
	/// </summary>
	public static int countHurdleCollision = 25; // need to increase it, cz of bug
	private ManagerMusic myMusicManager; 
	
	// sprite origin aspect ratio
	private float originalWidth = 2048.0f;
	private float originalHeight = 1536.0f;
	private Vector3 scale; // for gui scale based on screen
	
	public GUISkin mainSkin; // skin use
	public Texture bgPackageBarTexture; // background texture - package bar
	public Texture packageBarTexture; // fill background texture - package bar
	public virtual void Start () {
		myMusicManager = (ManagerMusic) FindObjectOfType(typeof(ManagerMusic)); //Finds the Manager so we can access its variables
		
		// Cars 1 to 4 get their own center of mass; other numbers only log.
		int selectedCar = SettingsGame.GetSelectedCarNum();
		if(selectedCar == 1){
			rigidbody.centerOfMass = new Vector3(-0.125f, 0.0f, 0.0f);
		}
		else if(selectedCar == 2){
			rigidbody.centerOfMass = new Vector3(-0.02f, -0.5f, 0.0f);
		}		
		else if(selectedCar == 3){
			rigidbody.centerOfMass = new Vector3(-0.06f, -1.2f, 0.0f);
		}
		else if(selectedCar == 4){
			rigidbody.centerOfMass = new Vector3(-0.1f, -2.0f, 0.0f);
		}
		else{
			print("----- PlayerCar_Script - should not run -----");
		}
		
		SetCarPositionForLevel();
	}
	
	public virtual void Update () {
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		// Mean front wheel RPM times the gear ratio: wheels at 500 and 700 in a ratio 3 gear give
		// 1800.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
        ShiftGears();
		
		// At 1500 RPM with a 3000 maximum the pitch is 1.5; it never drops below 1 and is capped
		// at 2.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1;
		if(audio.pitch > 2){
			audio.pitch = 2;
		}
		
		//Sends the pitch to the ManagerMusic script so child objects of the Player do not get distorted 
		myMusicManager.SendMessage("ChangeBgMusicVolume", audio.pitch);
		
		// Torque falls as the ratio grows and takes its sign from speedFactor: 600 in a ratio 2
		// gear gives 300, 0 or -300.
		FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedFactor;
		FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedFactor;
		
		// check if we are running on a mobile device
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			FrontLeftWheel.steerAngle = 18 * Input.acceleration.x;
			FrontRightWheel.steerAngle = 18 * Input.acceleration.x;	
			// Returning skips the keyboard steering, so mobile builds steer by tilt alone.
			return; 
		}
		
		FrontLeftWheel.steerAngle = 10 * Input.GetAxis ("Horizontal");
		FrontRightWheel.steerAngle = 10 * Input.GetAxis ("Horizontal");
	}

	public virtual void ShiftGears () {
        int AppropriateGear;
        // Upshift to the lowest gear index that keeps the left wheel under the maximum, else stay:
        // with ratios 4, 2, 1, a wheel at 900 RPM and a 3000 maximum, 3600 fails and 1800 passes,
        // so gear 1.
        if (EngineRPM >= MaxEngineRPM) {
			AppropriateGear = CurrentGear;

			for (var i = 0; i < GearRatio.Length; i++) {
				if (FrontLeftWheel.rpm * GearRatio [i] < MaxEngineRPM) {
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}

		// Downshift to the highest gear index that lifts the left wheel above the minimum: with
		// the same ratios and a wheel at 300 RPM, gear 0 (1200) is chosen.
		if (EngineRPM <= MinEngineRPM) {
			AppropriateGear = CurrentGear;
			
			for (var j = GearRatio.Length-1; j >= 0 ; j--) {
				if (FrontLeftWheel.rpm * GearRatio [j] > MinEngineRPM ) {
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	public virtual void OnGUI () {		
		GUI.skin = mainSkin;
		GUI.skin.button.fontSize = Screen.width / 25;
		
		if(GameStart_Script.startGame) {
			if(!disableControls) {
				// Reverse is checked last, so it overrides race and brakes.
				if(PCRace.raceApplied && !PCBrakes.brakesApplied){
					speedFactor = 1;
				}
				else {
					speedFactor = 0;					
				}
				
				if(PCBrakes.brakesApplied){
					rigidbody.drag = 4;
				}
				
				if(PCReverse.reverseApplied){
		            speedFactor = -1;	
				}		
			}
			
			// this is the crucial code!
			scale.x = Screen.width / originalWidth;
			scale.y = Screen.height / originalHeight;
			scale.z = 1;
			// Saved and restored so only the bar is drawn in the 2048 by 1536 reference space; on
			// a 1024 by 768 screen both scale factors are 0.5.
			Matrix4x4 svMat = GUI.matrix; // save current matrix
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // supplied scale
			
			// elements goes below 
			if(Screen.height > 1000){ // for big screens
			    
				// Fill width is 257 plus packageBarWidth in reference units; screens taller than
				// 1000 pixels put it at y 64 rather than 40.
				GUI.DrawTexture(new Rect(scale.x + 43, scale.y + 64, scale.x + 257 + PlayerCar_Script.packageBarWidth, 54), packageBarTexture); // backgound 
				GUI.DrawTexture(new Rect(scale.x - 16, scale.y + Screen.height / 44, scale.x + 908, 120), bgPackageBarTexture); 
			}
			else { // for small screens
				GUI.DrawTexture(new Rect(scale.x + 43, scale.y + 40, scale.x + 257 + PlayerCar_Script.packageBarWidth, 56), packageBarTexture); // backgound 
				GUI.DrawTexture(new Rect(scale.x - 16, scale.y + Screen.height / 44, scale.x + 908, 120), bgPackageBarTexture); 	
			}
			
			GUI.matrix = svMat; // restore
			// crucial code ends here				
		}
	}
	
	public virtual void SetCarPositionForLevel() {	
		// Spots cycle every six levels: level 7 gives spot 0, level 12 spot 5; negative levels
		// fall to the default.
		int spot = SettingsGame.GetGameLevel() % 6 == 0 ? 6 : SettingsGame.GetGameLevel() % 6;
		
		//-1 to make level and levels array match
		spot = spot - 1;
		print("--------- PC For Level: " + SettingsGame.GetGameLevel() + "   Spot: " + spot);
		
		Vector3 carPosition = gameObject.transform.position;
				
		switch (spot) {
			case 0: 					
				//same
				break;		
			case 1: // back part; turn		
				carPosition.x = 1313.83f;
				carPosition.z = 820.957f;
				gameObject.transform.position = carPosition;
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x,  109, gameObject.transform.rotation.z));	
				break;
			case 2: // bottom part; check	
				carPosition.x = 212.2064f;
				carPosition.z = 349.0016f;
				gameObject.transform.position = carPosition;
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x, 105.29f, gameObject.transform.rotation.z));	
				break;
			case 3: // back part; turn		
				carPosition.x = 1202.724f;
				carPosition.z = 361.8909f;
				gameObject.transform.position = carPosition;
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x, 147.91f, gameObject.transform.rotation.z));	
				break;
			case 4: // back part; turn		
				carPosition.x = 872.7815f;
				carPosition.z = 783.1175f;
				gameObject.transform.position = carPosition;
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x, 228.9475f, gameObject.transform.rotation.z));	
				break;
			case 5: // the last spot, under z = 110 and before rocket
				// Keeps the scene x and starts 25 units back along z.
				carPosition.z = carPosition.z - 25;
				gameObject.transform.position = carPosition;
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x,  180, gameObject.transform.rotation.z));
				break;
			default:
				print("----- PlayerCar_Script - should not run -----");
				break;
		}		
	}
	
	public virtual void OnCollisionEnter (Collision hit) {
		if (hit.gameObject.tag == "Hurdle"){
			countHurdleCollision --;
		}
	}
}
