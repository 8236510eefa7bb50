using UnityEngine;

/// <summary>
/// Follows target from behind with damped yaw and height, and uses a fixed wider framing outside
/// active play. It also spawns the chosen animal.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
		#region AccelerometerCode
		//this Script Control and locate the camera.
		//this scipt manages the camera transition and camera angle settings

		public Transform target;
		/// <summary>
		/// Static, so shared with other scripts; Update reassigns distance and localHeight every
		/// frame, and smooths height toward CameraRotation.y in play.
		/// </summary>
		public static float distance = 9.3f;
		public static float height = 3.2001f;
		public float heightDamping = 2.0f;
		public float rotationDamping = 3.0f;
		public static float localHeight = 0.0f;
		float myHeight;
		float myDistance;
		public static int minFactor = 10;
		private int lerpSpeed = 8; 
		bool setting;
		bool stopLookAt;
		Transform deer;
		bool checkJoyStick;
		EasyMobileJoystick mobileJoyStick;
		/// <summary>
		/// Spawning in Awake sets target before Start calls SetCameraAngle, which rotates it.
		/// </summary>
		void Awake ()
		{
				InitiateCar ();
		}



		// Use this for initialization
		void Start ()
		{

				myHeight = 4.6f;
				myDistance = 9.6f;
				// localHeight is the ceiling height is clamped to.
				height = myHeight;
				localHeight = height;
				stopLookAt = false;

				UserPrefs.currentCameraControl=0;
				SetCameraAngle ();
		}
		 

		// Update is called once per frame
		void Update ()
		{
				if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			
						// Floor is localHeight/minFactor, e.g. 4.6/10 = 0.46; at or below it y is
						// lifted to 4.6/9 ≈ 0.51. minFactor must stay above 1.
						if (CameraRotation.y <= localHeight / minFactor) {
								CameraRotation.y = localHeight / (minFactor - 1);	
						}


						// Moves deltaTime*8 of the gap per frame, about 0.13 at 60 fps.
						height = Mathf.Lerp (height, CameraRotation.y, Time.deltaTime * lerpSpeed);
						// Clamps height to [localHeight/minFactor, localHeight], e.g. [0.46, 4.6].
						if (height < localHeight / minFactor) {
								height = localHeight / minFactor;	
						}
						if (height > localHeight) {
								height = localHeight;	
						}
				} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.TUTORIAL) {
						if (CameraRotation.y <= localHeight / minFactor) {
								CameraRotation.y = localHeight / (minFactor - 1);	
						}

						height = Mathf.Lerp (height, CameraRotation.y, Time.deltaTime * lerpSpeed);
						if (height < localHeight / minFactor) {
								height = localHeight / minFactor;	
						}
						if (height > localHeight) {
								height = localHeight;	
						}
				}

				// An object tagged Joystick must exist in either mode; mode 2 looks it up once,
				// mode 1 every frame.
				if (UserPrefs.accelerometerFactor == 2 && !checkJoyStick) {
						checkJoyStick = true;
						mobileJoyStick = GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
						mobileJoyStick.enableJoyStick = true;
				} else if (UserPrefs.accelerometerFactor == 1) {

						mobileJoyStick = GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
						mobileJoyStick.enableJoyStick = false;
				}
				// The end states fix a wider framing; in play only the ceiling and distance are reset,
				// so the smoothed height above stands.
				if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.CAMERAROTATION ||
						GameManager.Instance.GetCurrentGameState () == GameManager.GameState.LEVELCOMPLETE ||
						GameManager.Instance.GetCurrentGameState () == GameManager.GameState.RATEUS ||
						GameManager.Instance.GetCurrentGameState () == GameManager.GameState.CRASHED ||
						GameManager.Instance.GetCurrentGameState () == GameManager.GameState.TIMEOVER) {
						height = 6.6f;
						localHeight = height;
						distance = 7.4f;
			

				} else {
					
						localHeight = myHeight;
						distance = myDistance;
				}

		}

		/// <summary>
		/// LateUpdate reads the target after it has moved this frame.
		/// </summary>
		void LateUpdate ()
		{
				// Early out if we don't have a target
				if (!target) {
						
						return;	
				}

				float wantedRotationAngle = target.eulerAngles.y;
				float wantedHeight = target.position.y + height;
				float currentRotationAngle = transform.eulerAngles.y;
				float currentHeight = transform.position.y;
				
				// Damp the rotation around the y-axis
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
				
				// Damp the height
				currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
				
				// Convert the angle into a rotation
				Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
				
				// Set the position of the camera on the x-z plane to:
				// distance meters behind the target
				transform.position = target.position;
				// Puts the camera distance units back along the damped yaw; yaw 0 and distance 9.3
				// give 9.3 units toward -z.
				transform.position -= currentRotation * Vector3.forward * distance;
				
				// Set the height of the camera
				transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
				// After SetEscapeCamera it keeps following target but looks at the given object.
				if (!stopLookAt) {
						transform.LookAt (target);
				} else {
						transform.LookAt (deer);
				}
		
		}

		void SetCameraFOVForIphone ()
		{
		}
		//method to control correct camera by chainging its angle and view
		public void SetCameraAngle ()
		{
				
				// Only 0 to 8 apply a view; any other value is reset to 1 without applying one
				// until the next call.
				if (UserPrefs.currentCameraControl == 0) {
						SetInitialCameraView ();
				} else if (UserPrefs.currentCameraControl == 1) {
						SetMainCameraView ();	
				} else if (UserPrefs.currentCameraControl == 6) {
						SetBottomLeftCameraView ();	
				} else if (UserPrefs.currentCameraControl == 4) {
						SetTopLeftCameraView ();	
				} else if (UserPrefs.currentCameraControl == 3) {
						SetTopCameraView ();	
				} else if (UserPrefs.currentCameraControl == 2) {
						SetTopRightCameraView ();	
				} else if (UserPrefs.currentCameraControl == 8) {
						SetBottomRightCameraView ();	
				} else if (UserPrefs.currentCameraControl == 5) {
						SetTopFrontCameraView ();	
				} else if (UserPrefs.currentCameraControl == 7) {
						SetBottomCameraView ();	
				} else {
						UserPrefs.currentCameraControl = 1;
				}
		}
		//camera angle setting method
		void SetTopCameraView ()
		{
				SetDefaultsPosition ();
				// Each view sets the target's local yaw and a matching CameraRotation.x plus
				// rotationFactor.
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 270, 0));
				CameraRotation.x = 270f + CameraRotation.rotationFactor;
		}
		void SetBottomCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 90, 0));
				CameraRotation.x = 90f + CameraRotation.rotationFactor;
		}
		void SetTopLeftCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 226, 0));
				CameraRotation.x = 227f + CameraRotation.rotationFactor;
		}
		void SetTopRightCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 317, 0));
				CameraRotation.x = 330f + CameraRotation.rotationFactor;
		}
		void SetBottomLeftCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 137, 0));
				CameraRotation.x = 136f + CameraRotation.rotationFactor;
		}
		void SetBottomRightCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 42, 0));
				CameraRotation.x = 47f + CameraRotation.rotationFactor;
		}
		void SetTopFrontCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
				CameraRotation.x = 180f + CameraRotation.rotationFactor;

				
		}
		void SetMainCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
				CameraRotation.x = CameraRotation.rotationFactor;
		}
		void SetInitialCameraView ()
		{
				SetDefaultsPosition ();
				target.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
				CameraRotation.x = CameraRotation.rotationFactor;
		}
		//method to set default camera position
		void SetDefaultsPosition ()
		{
				
		}
		//method to initiate character based on currently selected vehicle
		void InitiateCar ()
		{
				
				// Index 0, a locked animal or any other index falls back to the brown prefab; the
				// unlock array is read only for 1 and 2.
				if (UserPrefs.currentVehicle == 0) {
						Instantiate (Resources.Load ("ElephantPrefabs/ElephantBrown"));
				} else if (UserPrefs.currentVehicle == 1 && UserPrefs.vehicleUnlockArray [UserPrefs.currentVehicle]) {
						Instantiate (Resources.Load ("ElephantPrefabs/ElephantGrey")); 
				} else if (UserPrefs.currentVehicle == 2 && UserPrefs.vehicleUnlockArray [UserPrefs.currentVehicle]) {
						Instantiate (Resources.Load ("ElephantPrefabs/ElephantPink"));						
				} else {					
						Instantiate (Resources.Load ("ElephantPrefabs/ElephantBrown")); 
				}
					
				// A spawned prefab must contain an object named EmptyBody, or this throws.
				target = GameObject.Find ("EmptyBody").transform;
		}

		/// <summary>
		/// this method calculate new vehicle base on current episodes and assign to the UserPrefs
		/// </summary>
		void setCurrentVehicles ()
		{
				if (UserPrefs.currentEpisode == 1) {
						UserPrefs.currentVehicle = 1;
				} else if (UserPrefs.currentEpisode == 2) {
						UserPrefs.currentVehicle = 2;
				} else if (UserPrefs.currentEpisode == 3) {
						UserPrefs.currentVehicle = 3;
				}
		}
		//this distance and height management per vehicle
		void setCameraDistanceHeight ()
		{
			if (UserPrefs.currentVehicle == 1) {
					distance = 13;
					height = -1;
			} else if (UserPrefs.currentVehicle == 2) {
					distance = 13;
					height = 0;				
				
			} else if (UserPrefs.currentVehicle == 3) {
					distance = 13;
					height = 0;
			}
		}
		//this method makes the camera look at the given object after the player is caught
	public void SetEscapeCamera (GameObject obj)
	{
			stopLookAt = true;
			deer = obj.transform;
	}
		// this script is for game complete camera zoom.
	public void SetLionCamera ()
	{
			// Update reassigns distance every frame, so this lasts only until the next Update.
			distance = 5;
	}

		#endregion
}
