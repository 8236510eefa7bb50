/*
 * Drives a player-controlled character from joystick, tilt or axis input, and reacts to what it
 * bumps into. Each physics step, FixedUpdate calls PlayerMovement while the GameManager state is
 * GAMEPLAY and no attack or hit reaction is running. PlayerMovement picks an animation and calls
 * translatePlayer and turnPlayer. UserPrefs.accelerometerFactor picks the controls: 2 for
 * joystick, 1 for tilt. On mobile and editor platforms the legacy Animation is used; elsewhere,
 * Animator bools are set. Collisions add coins, count down a per-level food table, lower health or
 * end the level, and Invoke calls with method names time the follow-up steps.
 */
using UnityEngine;
using System.Collections.Generic;
public  class Wheels4Control : MonoBehaviour
{
	private float steer_max = 20.0f;
	int motor, brake;
	private int STEER_Constant = 30;
	private int motor_max = 20;
	private int brake_max = 80;
	private float speed;
	private bool frontTurn = true;
	bool isLevelFinished;
	bool isJump = false;
	/// <summary>
	/// Found by tag in FixedUpdate on first use in joystick mode; Update and the movement methods
	/// read it only when accelerometerFactor is 2.
	/// </summary>
	private EasyMobileJoystick joyStick;
	/// <summary>
	/// Found by name in Start; spun while the state is CAMERAROTATION and moved back to its local
	/// origin by GameOver and LevelComplete.
	/// </summary>
	GameObject emptyBody;
	/// <summary>
	/// Set true only by LevelComplete; during CAMERAROTATION a click sends the game to
	/// LEVELCOMPLETE when true and to CRASHED when false.
	/// </summary>
	private bool isLevelFailOrComplete;
	public Transform[] bloodSplatPos;
	GameObject bloodSplat;
	GameObject bloodCrush;
	/// <summary>
	/// EmptyBody spin rate in degrees per second: 40 after Start, 30 once gameEnd or LevelComplete
	/// runs.
	/// </summary>
	int rotationAngle;
	/// <summary>
	/// While isAttacked or isSurprised is true FixedUpdate skips movement; resetAttack and
	/// resetSurprise clear them on a timer.
	/// </summary>
	bool isAttacked,isSurprised,isRun;
	GameObject attackedAnimal;
	float forceFactor,distance;
	float refTime;
	bool isRotateCamera;
	GameObject escapedDeer;
	int faults,successPoints,HurdlesCross;
	string parentName;
	/// <summary>
	/// Tilt baseline from setAccelerometerReference; tilt speed is the current acceleration.y minus
	/// this value, and it stays 0 until that call.
	/// </summary>
	float refVal;
	bool isAlreadyReset = false;
	bool jumpState;
	float val;
	/// <summary>
	/// Written by PlayerMovement's tilt branch and read right after by translatePlayer in the same
	/// step.
	/// </summary>
	float calculatedSpeed;
	bool isPreviousStateRun;
	/// <summary>
	/// Debounce for "eat" contacts: while true, a new eat contact is not counted; CheckCollision
	/// clears it 2.5 seconds later.
	/// </summary>
	bool CollisionDetect;
	/// <summary>
	/// Degrees EmptyBody has turned so far; spinning stops once this passes 500, which takes 12.5
	/// seconds at 40 degrees per second.
	/// </summary>
	float rotate;
	private static Dictionary<string, int> ds;
	void Start ()
	{

		CollisionDetect = false;
		frontTurn = true;
		isPreviousStateRun = false;
		jumpState = false;
		attackedAnimal=null;
		isAttacked = false;
		isSurprised = false;
		rotationAngle=40;
		isRotateCamera = false;
		distance=0f;
		isRun=false;
		motor=0;
		brake=0;
		rotate=0;
		// Puts the rigidbody's center of mass 3 units below the object's origin, which makes the
		// body less prone to tipping over.
		this.rigidbody.centerOfMass = new Vector3 (0f, -3f, 0f);
		isLevelFinished=false;
		bloodSplat=(GameObject)Resources.Load ("BloodSplat");
		bloodCrush=(GameObject)Resources.Load ("BloodCrush");

		emptyBody = GameObject.Find ("EmptyBody");
		// The rotation's quaternion components lie between -1 and 1 and are passed here as Euler
		// degrees, so the turn comes out close to 180 degrees about Y.
		emptyBody.transform.Rotate (emptyBody.transform.rotation.x,
		                            emptyBody.transform.rotation.y + 180,
		                            emptyBody.transform.rotation.z);

		// Food left per level, indexed [episode - 1, level - 1] and rebuilt on every Start, so
		// counts start over with each scene load. For example, episode 2 level 3 starts at 9.
		// OnCollisionEnter counts it down and schedules LevelComplete at zero.
		Constants.totalFoodPerLevel=new int[3,6]{
			{4, 6, 7, 7, 8, 8},
			{7, 8, 9, 10, 11, 12},
			{12,10,11,10,10,11}
		};
		isAlreadyReset = false;
		// Shows the tutorial callout after 2 seconds in joystick mode; CreateCallOut itself acts
		// only on episode 1, level 1.
		if(UserPrefs.accelerometerFactor==2)
		Invoke("CreateCallOut",2f);
		animation.wrapMode = WrapMode.Loop;
		// Attack and Death play once and stop, while every other clip loops.
		animation["Attack"].wrapMode = WrapMode.Once;
		animation["Death"].wrapMode = WrapMode.Once;
		animation["Run"].speed = .8f;
	}
	void Update ()
	{
		// When time runs out the character plays the trumpet idle, and joystick input is switched
		// off.
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.TIMEOVER) {

			animation.CrossFade ("Idle Trumpet");
			if (UserPrefs.accelerometerFactor == 2) {
				joyStick.enableJoyStick = false;
			}

		}


		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.CAMERAROTATION) {



			if (rotate < 500) {
				// Adds this frame's degrees to the total so the 500 limit above can stop the spin.
				rotate += rotationAngle * Time.deltaTime;
				emptyBody.transform.Rotate (Vector3.down * Time.deltaTime * rotationAngle);

			}


			// The first click during the spin ends it, taking the fail or success path by
			// isLevelFailOrComplete.
			if (Input.GetMouseButtonDown (0) && isRotateCamera == false) {
				if (!isLevelFailOrComplete) {

					if (UserPrefs.accelerometerFactor == 2) {
						joyStick.enableJoyStick = false;
					}
					// The check keeps repeated clicks from re-entering CRASHED and replaying the
					// fail sound.
					if (GameManager.Instance.GetCurrentGameState () != GameManager.GameState.CRASHED)
						GameManager.Instance.ChangeState (GameManager.SoundState.LEVELFAILSOUND, GameManager.GameState.CRASHED);

				} else {

					if (UserPrefs.accelerometerFactor == 2) {
						joyStick.enableJoyStick = false;
					}

					if (GameManager.Instance.GetCurrentGameState () != GameManager.GameState.LEVELCOMPLETE)
						animation.CrossFade ("Idle Trumpet");

					GameManager.Instance.ChangeState (GameManager.SoundState.LEVELSUCCESSSOUND, GameManager.GameState.LEVELCOMPLETE);

				}
			}
		}
		// The joystick is enabled only in GAMEPLAY and disabled in every other state, checked
		// every frame.
		if (GameManager.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY) {
			if (UserPrefs.accelerometerFactor == 2) {
				joyStick.enableJoyStick = false;
				

			}


		} else {
			if (UserPrefs.accelerometerFactor == 2) {
				if(joyStick.enableJoyStick==false){
					joyStick.enableJoyStick = true;

				}
				
				
			}


		}
		// Once the joystick reports it is alive, the tutorial callout object is removed.
		if (UserPrefs.accelerometerFactor == 2 && GameObject.FindGameObjectWithTag("JumpCallOut") != null) {
			if(joyStick.isJoyStickAlive)
			Destroy(GameObject.FindGameObjectWithTag("JumpCallOut"));
		}
	}

	void FixedUpdate ()
	{
		// Lazy lookup, because the joystick object is fetched by tag only when joystick controls
		// are chosen.
		if ((joyStick == null) && UserPrefs.accelerometerFactor == 2)
						joyStick = GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();

		// Movement runs only in GAMEPLAY and only while neither an attack nor a hit reaction holds
		// the character.
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY && isAttacked == false  && isSurprised==false) {
			if (UserPrefs.accelerometerFactor == 2) {
				PlayerMovement();
			} else if (UserPrefs.accelerometerFactor == 1) {
				PlayerMovement ();
			} else if (GameManager.Instance.GetCurrentGameState () != GameManager.GameState.CRASHED) {
				animation.CrossFade ("Idle");
			}
			



		}
		

	}

	/// <summary>
	/// Captures the current forward tilt as neutral so tilt controls measure from how the device is
	/// held. It must run before tilt play, or the baseline stays 0.
	/// </summary>
	public void setAccelerometerReference(){
		refVal = Input.acceleration.y;
		if (UserPrefs.currentLevel == 1 && UserPrefs.currentEpisode == 1) {
						CreateCallOut ();
		}
	}
	void GetInputTouch ()
	{


	}

	void OnTriggerEnter (Collider collisionInfo)
	{
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
						// Landing on Plane001 ends the jump state that Jump sets.
						if (collisionInfo.gameObject.name == "Plane001") {
								jumpState = false;
						}
				}

	}

	void OnTriggerStay (Collider collisionInfo)
	{


		

	}
	void OnTriggerExit (Collider collisionInfo)
	{

		

	}

	void OnCollisionEnter (Collision collisionInfo)
	{
		// Only GAMEPLAY collisions count. The branches are tested in order and only the first
		// match runs, so moving a branch changes which objects reach it.
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			// An object named Cone whose tag is none of MainBase, SucessPoint or mine ends the
			// game here, before the coin branch below is tested.
			if (collisionInfo.gameObject.tag != "MainBase" &&
			    collisionInfo.gameObject.tag != "SucessPoint" &&
			    collisionInfo.gameObject.tag != "mine" &&
			    collisionInfo.gameObject.name == "Cone" &&
			    collisionInfo.gameObject.name != "CarFront") {
				gameEnd ();
			} else if (collisionInfo.gameObject.name.Equals ("Plane001")) {

				return;

			} else if (collisionInfo.gameObject.tag == "eat" && CollisionDetect == false) {

				// The flag is set before counting so further eat contacts within 2.5 seconds fall
				// through to the name checks below instead of counting again.
				CollisionDetect = true;

				Invoke("CheckCollision",2.5f);
				Debug.LogError("Collision Identified");
				playSound (collisionInfo.gameObject);
				// Counts one food eaten. For example, episode 1 level 1 starts at 4, so the fourth
				// counted hit reaches 0 and schedules LevelComplete 1.6 seconds later. Only an
				// exact zero schedules it.
				Constants.totalFoodPerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1]--;
				if (Constants.totalFoodPerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1] == 0) {
					Invoke ("LevelComplete", 1.6f);
				}

			} else if (collisionInfo.gameObject.name == "Cone" ||
			           collisionInfo.gameObject.name == "Dustbin" ||
			           collisionInfo.gameObject.name == "SwitchBox" ||
			           collisionInfo.gameObject.name == "NewsPaper" ||
			           collisionInfo.gameObject.name == "LightLamp" ||
			           collisionInfo.gameObject.name == "PhoneBooth" ||
			           collisionInfo.gameObject.name == "SignalLight" ||
			           collisionInfo.gameObject.name == "Barrel" ||
			           collisionInfo.gameObject.name == "BoundaryGrill" ||
			           collisionInfo.gameObject.name == "BrickWall") {
				Debug.LogError ("Set Extra Score");
				GameManager.Instance.ChangeState (GameManager.SoundState.METALSOUND);
				// The HUD is looked up by tag on each hit; the coin total in UserPrefs goes up
				// along with the on-screen text.
				HudMenuListener extraScore = GameObject.FindGameObjectWithTag ("Thumb").GetComponent<HudMenuListener> ();
				extraScore.SetExtraScore ("+5 Coins");
				UserPrefs.totalCoins += 5;
			} else if (collisionInfo.gameObject.name == "Garbage") {
				Debug.LogError ("Set Extra Score");
				GameManager.Instance.ChangeState (GameManager.SoundState.GARBAGEHITSOUND);
				HudMenuListener extraScore = GameObject.FindGameObjectWithTag ("Thumb").GetComponent<HudMenuListener> ();
				extraScore.SetExtraScore ("+5 Coins");
				UserPrefs.totalCoins += 5;
			} else if (collisionInfo.gameObject.name == "Hydrint") {
				GameManager.Instance.ChangeState (GameManager.SoundState.WATERSOUND);

				HudMenuListener extraScore = GameObject.FindGameObjectWithTag ("Thumb").GetComponent<HudMenuListener> ();
				extraScore.SetExtraScore ("+5 Coins");
				UserPrefs.totalCoins += 5;
			} else
			if (collisionInfo.gameObject.name == "Tree01" ||
			    collisionInfo.gameObject.name == "Tree02" ||
			    collisionInfo.gameObject.name == "Tree" ||
			    collisionInfo.gameObject.name == "Tree03" ||
			    collisionInfo.gameObject.name == "WoodenFence") {
				// playSound has a case only for "Tree", so the other names in this branch give
				// coins without a sound.
				playSound (collisionInfo.gameObject);
				HudMenuListener extraScore = GameObject.FindGameObjectWithTag ("Thumb").GetComponent<HudMenuListener> ();
				extraScore.SetExtraScore ("+10 Coins");
				UserPrefs.totalCoins += 10;
			} else if (collisionInfo.gameObject.name == "LightPole") {
				HudMenuListener extraScore = GameObject.FindGameObjectWithTag ("Thumb").GetComponent<HudMenuListener> ();
				extraScore.SetExtraScore ("+5 Coins");
				UserPrefs.totalCoins += 5;
			} else if (collisionInfo.gameObject.tag == "mine" || collisionInfo.gameObject.name == "OilDrum") {
				GameManager.Instance.ChangeState (GameManager.SoundState.BLASTSOUND);
				// Blasts start the hit reaction, which pauses movement for 1.5 seconds.
				surprised ();
				HudMenuListener health = GameObject.FindGameObjectWithTag ("HealthBar").GetComponent<HudMenuListener> ();
				// Health above 4 drops to 4; at 4 or below it is left as is and the game ends. For
				// example, BarCounter 6 becomes 4, and BarCounter 4 calls gameEnd.
				if (health.BarCounter > 4) {
					health.SetHealthBar (4);

				} else {
					health.SetHealthBar (health.BarCounter);
					gameEnd ();
				}

			} else if (collisionInfo.gameObject.name == "Audi") {

				// Each car counts once: CarBlast.alreadyBlast stops a second contact with the same
				// car from counting it again as food or blasting it.
				if (collisionInfo.gameObject.GetComponent<CarBlast> () != null && collisionInfo.gameObject.GetComponent<CarBlast> ().alreadyBlast == false) {
										Constants.totalFoodPerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1]--;
										if (Constants.totalFoodPerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1] == 0) {
												Invoke ("LevelComplete", 1.6f);
										}
										// Zeroing the traffic controller's gear, torque and RPM
										// limits stops the car at once. The controller itself is
										// destroyed 2 seconds later.
										collisionInfo.gameObject.GetComponent<TraficController> ().CurrentGear = 0;
										collisionInfo.gameObject.GetComponent<TraficController> ().EngineTorque = 0;
										collisionInfo.gameObject.GetComponent<TraficController> ().MaxEngineRPM = 0;
										collisionInfo.gameObject.GetComponent<TraficController> ().MinEngineRPM = 0;
										Debug.LogError ("cx");
										GameManager.Instance.ChangeState (GameManager.SoundState.VEHICLECOLLISION);
										Attack ();
										// Pushes the hit car upward through its own rigidbody,
										// before its blast effect starts.
										collisionInfo.rigidbody.AddForce (Vector3.up * 250f);
										CarBlast script = collisionInfo.gameObject.GetComponent<CarBlast> ();
										script.blastCar ();
										Destroy (collisionInfo.gameObject.GetComponent<TraficController> (), 2);
								}

			} else if (collisionInfo.gameObject.name == "MonsterTruck") {
				GameManager.Instance.ChangeState (GameManager.SoundState.VEHICLECOLLISION);
				Attack ();
			} else if (collisionInfo.gameObject.tag == "Bullet" || collisionInfo.gameObject.name == "AxeMan") {
				surprised ();
				// Bullets and the AxeMan start the hit reaction and spawn blood at one of the
				// first three splat points.
				bleed ();
				HudMenuListener health = GameObject.FindGameObjectWithTag ("HealthBar").GetComponent<HudMenuListener> ();
				// While health is above 1 it is set to 3 and the hit animation plays. Otherwise
				// the current value is kept and the game ends.
				if (health.BarCounter > 1) {
					health.SetHealthBar (3);
					bulletHit ();
				} else {
					health.SetHealthBar (health.BarCounter);
					gameEnd ();
				}

			}
		}
	}
	/// <summary>
	/// Ends the 2.5-second debounce on eat contacts that OnCollisionEnter starts.
	/// </summary>
	private void CheckCollision()
	{
		CollisionDetect = false;
	}
	private void bulletHit ()
	{
		// The hit clip plays for half a second, then resetIdle returns to Idle.
		animation.CrossFade ("Hit Front");
		Invoke ("resetIdle", .5f);
	}

	private void resetIdle ()
	{
		// Returns to Idle only if play is still going, so a Death or trumpet clip started in
		// between is not replaced.
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
						animation.CrossFade ("Idle");
				}
	}


	void OnGUI ()
	{



	}


	void playSound (GameObject collider)
	{



		// Matches the collider's exact, case-sensitive name, so "Prey" and "prey" both need their
		// own case. Names with no case play no sound.
		switch (collider.name) {
			
	
    
		case "Tree":
			GameManager.Instance.ChangeState (GameManager.SoundState.TREEFALLINGSOUND);
			break;
		case "Prey":
			GameManager.Instance.ChangeState (GameManager.SoundState.SCREAMSOUND);
			break;
		case "bufallo":
			GameManager.Instance.ChangeState (GameManager.SoundState.BUFALLOSOUND);
			break;
		case "Deer":
			GameManager.Instance.ChangeState (GameManager.SoundState.DEERSOUND);
			break;
		case "Zebra":
			GameManager.Instance.ChangeState (GameManager.SoundState.ZEBRASOUND);
			break;
		case "prey":
			GameManager.Instance.ChangeState (GameManager.SoundState.SCREAMSOUND);
			break;


		}
		

	}

	public void gameEnd ()
	{
		// Entering CAMERAROTATION stops FixedUpdate movement and starts the EmptyBody spin.
		// isLevelFailOrComplete stays false, so the next click goes to CRASHED.
		GameManager.Instance.ChangeState (GameManager.SoundState.VEHICLECRASHSOUND, GameManager.GameState.CAMERAROTATION);
		rotationAngle = 30;
		// Freezes the body so physics no longer moves it while the death sequence plays.
		gameObject.rigidbody.isKinematic = true;
		// The Death clip starts one second later, through GameOver.
		Invoke ("GameOver", 1.0f);


	}
	public void GameLevelComplete ()
	{
		// External trigger for a win; LevelComplete's own state check drops it if the game has
		// already ended.
		Invoke ("LevelComplete", 1.6f);
	}

	public void GameLevelFail ()
	{
		gameEnd ();

	}

	public void GameOver ()
	{
		animation.CrossFade ("Death");
		// Marking the level finished blocks any LevelComplete still scheduled from a food count.
		isLevelFailOrComplete = false;
		isLevelFinished = true;
		emptyBody.transform.localPosition = new Vector3 (0, 0, 0);
		
	}

	 void changeCamState ()
	{
		// Sends the same camera message LevelComplete sends directly.
		GameObject.FindGameObjectWithTag ("MainCamera").SendMessage ("SetLionCamera");
	}

	void LevelComplete ()
	{
		// Runs at most once: it needs GAMEPLAY and an unfinished level, so it is ignored after
		// gameEnd or after an earlier win.
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY && isLevelFinished == false) {
			GameManager.Instance.ChangeState (GameManager.SoundState.APPLAUSESOUND, GameManager.GameState.CAMERAROTATION);
			rotationAngle = 30;
			rigidbody.isKinematic = true;
			animation.CrossFade ("Idle Trumpet");
			// After the 4.9-second trumpet idle, backToIdle switches to the plain Idle loop.
			Invoke ("backToIdle", 4.9f);
			emptyBody.transform.localPosition = new Vector3 (0, 0, 0);
			isLevelFailOrComplete = true;	
			isLevelFinished = true;
			GameObject.FindGameObjectWithTag ("MainCamera").SendMessage ("SetLionCamera");
			// Awards the 50-coin level bonus through GameManager, apart from the per-hit coins in
			// UserPrefs.
			GameManager.Instance.AddCoins (50);
		}
		
						
	}


	public void PlayerMovement ()
	{ 
		if (Application.platform == RuntimePlatform.IPhonePlayer 
		    || Application.platform == RuntimePlatform.Android
		    || Application.platform == RuntimePlatform.WindowsEditor
				|| Application.platform == RuntimePlatform.OSXEditor) {
			// Joystick y picks the clip. From 0 up to 0.1 gives Idle, between 0.1 and 0.25 gives
			// Walk, and 0.25 or more gives Run. Exactly 0.1 matches no band, so that step changes
			// nothing.
			if (UserPrefs.accelerometerFactor == 2 && !Constants.isWhip) {
				
				if (joyStick.position.y >= 0 && joyStick.position.y < .1) {
					animation.CrossFade ("Idle");
					
				} else if (joyStick.position.y > .1 && joyStick.position.y < .25) {
					
					animation.CrossFade ("Walk");
					translatePlayer ();
					turnPlayer ();
				}
				
				else if (joyStick.position.y >= .25) {
					animation.CrossFade ("Run");
					isPreviousStateRun = true;
					translatePlayer ();
					turnPlayer ();
				} else if (joyStick.position.y < 0 && joyStick.position.y > -.1) {
					animation.CrossFade ("Idle");
				
				} else if (joyStick.position.y < -.1 && joyStick.position.y > -.25) {
					rigidbody.isKinematic = false;
					animation.CrossFade ("Walk");
					translatePlayer ();
					turnPlayer ();
				}
				else if (joyStick.position.y < -.25) {
					rigidbody.isKinematic = false;
					animation.CrossFade ("Walk");
					isPreviousStateRun = true;
					translatePlayer ();
					turnPlayer ();
				}
					
			} else if (UserPrefs.accelerometerFactor == 1 && !Constants.isWhip) {
				
				// Tilt speed is measured from the saved baseline. For example, with refVal 0.3 and
				// acceleration.y 0.45, the value is 0.15, which falls in the Walk band (0.12,
				// 0.2].
				calculatedSpeed = Input.acceleration.y - refVal;
				if (calculatedSpeed > -.01 && calculatedSpeed < .12) {
					animation.CrossFade ("Idle");
				} else if (calculatedSpeed > .12 && calculatedSpeed <= .2) {
					rigidbody.isKinematic = false;		
					animation.CrossFade ("Walk");
					translatePlayer ();
					turnPlayer ();
					
				} else if (calculatedSpeed > .2) {
					rigidbody.isKinematic = false;
					animation.CrossFade ("Run");
					isPreviousStateRun = true;
					translatePlayer ();
					turnPlayer ();
				} else
				if (calculatedSpeed < -.02) {					
					animation.CrossFade ("Walk");
					translatePlayer ();
					turnPlayer ();
				}
			}
		} else {
		
			// On other platforms the Animator is driven by bools. Each branch sets one state bool
			// true and clears the others so only one state stays active.
			if (!isAttacked) {
			
			
				// The vertical axis picks the state. From 0.01 to 0.1 gives Walk, above 0.1 gives
				// Run, below -0.1 gives WalkBack, and anything else gives Idle. With isWhip set,
				// the fast-run branch runs instead.
				if (Input.GetAxis ("Vertical") > .01f && Input.GetAxis ("Vertical") < 0.1f && !Constants.isWhip) {
				
				
					
					rigidbody.isKinematic = false;
					if (gameObject.GetComponent<Animator> ().GetBool ("IsWalk") == false) {
					
						gameObject.GetComponent<Animator> ().SetBool ("IsWalk", true);
					}
					gameObject.GetComponent<Animator> ().SetBool ("IsRun", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsIdle", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsLeftTurn", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRightTurn", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsWalkBack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttackOnPress", false);
					translatePlayer ();
					

					
				}
				else if (Input.GetAxis ("Vertical") > 0.1f && !Constants.isWhip) {
					
					rigidbody.isKinematic = false;
					
					
					if (gameObject.GetComponent<Animator> ().GetBool ("IsRun") == false) {
						gameObject.GetComponent<Animator> ().SetBool ("IsRun", true);
	
					
					}
					
					gameObject.GetComponent<Animator> ().SetBool ("IsWalk", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsIdle", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsLeftTurn", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRightTurn", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsWalkBack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttackOnPress", false);
					isPreviousStateRun = true;
					translatePlayer ();
				} else if (Input.GetAxis ("Vertical") < -0.1f && !Constants.isWhip) {
					rigidbody.isKinematic = false;
					if (gameObject.GetComponent<Animator> ().GetBool ("IsWalkBack") == false) {
						
						gameObject.GetComponent<Animator> ().SetBool ("IsWalkBack", true);
					}
					gameObject.GetComponent<Animator> ().SetBool ("IsIdle", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsWalk", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsHit", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRollingDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRun", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRunFast", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttackOnPress", false);
					isPreviousStateRun = true;
					translatePlayer ();
				} else if(!Constants.isWhip){
					
					if (gameObject.GetComponent<Animator> ().GetBool ("IsIdle") == false) {
						
						gameObject.GetComponent<Animator> ().SetBool ("IsIdle", true);
					}
				

					gameObject.GetComponent<Animator> ().SetBool ("IsWalk", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRun", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsHit", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRollingDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsWalkBack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttackOnPress", false);
				
				}
				else if (Constants.isWhip){
					rigidbody.isKinematic = false;
					
					if (gameObject.GetComponent<Animator> ().GetBool ("IsRunFast") == false) {
						gameObject.GetComponent<Animator> ().SetBool ("IsRunFast", true);
						
						
					}
					gameObject.GetComponent<Animator> ().SetBool ("IsWalkBack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsIdle", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsWalk", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRun", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttack", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsHit", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsRollingDeath", false);
					gameObject.GetComponent<Animator> ().SetBool ("IsAttackOnPress", false);
						translatePlayer();
				}
				
				// While moving forward, the horizontal axis steers at 40 degrees per second times
				// the axis. For example, -0.5 turns left 20 degrees per second.
				if (Input.GetAxis ("Vertical") > 0.001f) {
				
					if (Input.GetAxis ("Horizontal") < -.1) {
						float val = Input.GetAxis ("Horizontal");
					
					
						Vector3 left = new Vector3 (0, val * 40 * Time.deltaTime, 0);
					
						transform.Rotate (left);
					} else if (Input.GetAxis ("Horizontal") > .1) {
						float val = Input.GetAxis ("Horizontal");
					
					
						Vector3 right = new Vector3 (0, val * 40 * Time.deltaTime, 0);
					
						transform.Rotate (right);
					}
				} else if (Input.GetAxis ("Horizontal") < -.1) {
				
				
					// When not moving forward, a turn is a single 20-degree step. The turn bool
					// blocks another until resetTurn clears it 0.5 seconds later, so holding the
					// key turns in steps.
					if (gameObject.GetComponent<Animator> ().GetBool ("IsLeftTurn") == false) {
					
						gameObject.GetComponent<Animator> ().SetBool ("IsLeftTurn", true);
						
						Invoke ("resetTurn", 0.5f);
						gameObject.transform.Rotate (0, -20, 0);
					}
				
			
				}
			
				else if (Input.GetAxis ("Horizontal") > .1) {
				
					if (gameObject.GetComponent<Animator> ().GetBool ("IsRightTurn") == false) {
						gameObject.transform.Rotate (0, 20, 0);
						gameObject.GetComponent<Animator> ().SetBool ("IsRightTurn", true);
						Invoke ("resetTurn", 0.5f);
						
						
					}
				}
			
			}
		}

	}
	/// <summary>
	/// Clears both turn bools so another standing turn can start.
	/// </summary>
	void resetTurn ()
	{
		
		gameObject.GetComponent<Animator> ().SetBool ("IsRightTurn", false);
		gameObject.GetComponent<Animator> ().SetBool ("IsLeftTurn", false);
	}
	void setRunTest ()
	{
		gameObject.GetComponent<Animator> ().SetBool ("IsRun", true);
	}
	void resetRunTest ()
	{
		gameObject.GetComponent<Animator> ().SetBool ("IsRun", false);
	}
	void translatePlayer ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.Android ||
		    Application.platform == RuntimePlatform.WindowsEditor ||
						Application.platform == RuntimePlatform.OSXEditor) {
			// In joystick mode the forward speed scales with Constants.walkSpeed, but backward
			// speed uses a fixed factor of 4. For example, y = -0.2 moves back 0.8 units per
			// second. Translate moves along the object's own axes.
			if (UserPrefs.accelerometerFactor == 2) {
				if (joyStick.position.y > 0) {
					Vector3 forward = new Vector3 (0, 0, joyStick.position.y * Constants.walkSpeed * Time.deltaTime);
					transform.Translate (forward);
				} else {
					Debug.LogError ("Back Walk");
					Vector3 forward = new Vector3 (0, 0, joyStick.position.y * 4 * Time.deltaTime);
					transform.Translate (forward);
				}
			} else { 
				// Forward tilt reads acceleration again instead of calculatedSpeed and doubles
				// walkSpeed; backward tilt uses calculatedSpeed times a fixed 7.
				if (calculatedSpeed > .12) {
					Vector3 forward = new Vector3 (0,
		                               0, (Input.acceleration.y - refVal) * Constants.walkSpeed * 2 * Time.deltaTime);
					transform.Translate (forward);
				} else if (calculatedSpeed < -.02) {
					Vector3 forward = new Vector3 (0,
		                               0, 
		                               calculatedSpeed * 7 * Time.deltaTime);
					transform.Translate (forward);
				
				}       
			}
		} else {
			if (!isAttacked) {
			
				// Whip mode moves 10 units per second, forward when the vertical axis is positive
				// and backward otherwise, whatever the axis size.
				if (Constants.isWhip) {
				
					Vector3 forward;
					if (Input.GetAxis ("Vertical") > 0) {
						forward = new Vector3 (0,
		                               0, 10 * Time.deltaTime);
					} else {
						forward = new Vector3 (0,
		                               0, -10 * Time.deltaTime);
					}
					transform.Translate (forward);
				} else {
				
					float val = Input.GetAxis ("Vertical");
					Vector3 forward = new Vector3 (0,
		                               0, val * Constants.walkSpeed * Time.deltaTime);
				
					transform.Translate (forward);
				}
			}
		}
	}
	void turnPlayer ()
	{
		// Turning has a dead zone of 0.06 for the joystick and 0.05 for tilt, and a rate of 50
		// degrees per second per unit of input. For example, x = 0.5 turns 25 degrees per second.
		// Called from FixedUpdate, Time.deltaTime returns the fixed step.
		if (UserPrefs.accelerometerFactor == 2) {
			if (joyStick.position.x > 0.06f) {
			
				Vector3 right = new Vector3 (0, joyStick.position.x * 50 * Time.deltaTime, 0);
			
				transform.Rotate (right);
			} else if (joyStick.position.x < -.06f) {
			
				Vector3 left = new Vector3 (0, joyStick.position.x * 50 * Time.deltaTime, 0);
			
				transform.Rotate (left);
			
			}
			
		} else {
			if (Input.acceleration.x < -.05) {
			
				Vector3 left = new Vector3 (0, Input.acceleration.x * 50 * Time.deltaTime, 0);
			
				transform.Rotate (left);
			} else if (Input.acceleration.x > .05) {
			
			
				Vector3 right = new Vector3 (0, Input.acceleration.x * 50 * Time.deltaTime, 0);
			
				transform.Rotate (right);
			}
		}
	}
	void turnWhileStanding ()
	{
		// Both control settings read tilt x here. Anything not below -0.1, including no tilt,
		// turns right 20 degrees, and resetTurn clears the Animator bool after 0.5 seconds.
		isAlreadyReset = true;
		if (UserPrefs.accelerometerFactor == 2) {
			if (Input.acceleration.x < -0.1) {
				gameObject.transform.Rotate (gameObject.transform.rotation.x, gameObject.transform.rotation.y - 20, gameObject.transform.rotation.z);
				gameObject.GetComponent<Animator> ().SetBool ("IsLeftTurn", true);
				Invoke ("resetTurn", 0.5f);
	
			} else {
				gameObject.transform.Rotate (gameObject.transform.rotation.x, gameObject.transform.rotation.y + 20, gameObject.transform.rotation.z);
				gameObject.GetComponent<Animator> ().SetBool ("IsRightTurn", true);
				Invoke ("resetTurn", 0.5f);
				
			}
		} else if (UserPrefs.accelerometerFactor == 1) {
			if (Input.acceleration.x < -0.1) {
				gameObject.transform.Rotate (gameObject.transform.rotation.x, gameObject.transform.rotation.y - 20, gameObject.transform.rotation.z);
				gameObject.GetComponent<Animator> ().SetBool ("IsLeftTurn", true);
				Invoke ("resetTurn", 0.5f);
				
			} else {
				gameObject.transform.Rotate (gameObject.transform.rotation.x, gameObject.transform.rotation.y + 20, gameObject.transform.rotation.z);
				gameObject.GetComponent<Animator> ().SetBool ("IsRightTurn", true);
				Invoke ("resetTurn", 0.5f);
				
			}
		}
		 
	}

	public void setGravity ()
	{
		// Gravity is on only for 2 seconds; resetGravity then turns it off again.
		rigidbody.useGravity = true;
		Invoke ("resetGravity",2f);
	}
	void resetGravity ()
	{
		Debug.LogError ("Reseting Gravity");
		rigidbody.useGravity = false;

	}
	void RemovePhysics ()
	{
		

	}
	void AddPhysics ()
	{
		
		
	}
	
	void SharkSpeed()
	{
		// Sets motor_max for vehicles 1 to 3; any other vehicle keeps the current value, 20 unless
		// changed earlier.
		switch (UserPrefs.currentVehicle) {
		case 1:
			motor_max = 64;
			break;
		case 2:
			motor_max = 22;
			break;
		case 3:
			motor_max = 25;
			break;
		
		}
	}

	void surprised ()
	{
		// Runs once per reaction: later hits within the 1.5 seconds before resetSurprise do not
		// restart the clip or the timer.
		if (isSurprised == false) {
				Debug.LogError ("Surprised");
				isSurprised = true;
				animation.CrossFade ("Hit Front");
				Invoke ("resetSurprise", 1.5f);
		}
		
	}

	public void resetSurprise ()
	{
		Debug.LogError("resetSurprise ");
		// Like resetIdle, Idle is restored only during play, but the flag is cleared in any state.
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
						animation.CrossFade ("Idle");
				}
		isSurprised = false;

	}

	public void AttackOnPress ()
	{
		// The press attack also jumps and locks movement for 0.7 seconds; a second press while
		// locked does nothing.
		if (isAttacked == false) {
			isAttacked = true;
			animation.CrossFade ("Attack");
			ApplyForceJump ();
			Invoke ("resetAttack", 0.7f);
		}
	}
	public void Attack ()
	{
		// The collision attack has no jump and locks movement for 1.2 seconds.
		if (isAttacked == false) {
			isAttacked = true;
			animation.CrossFade ("Attack");
		
			Invoke ("resetAttack", 1.2f);
		}
	}

	void ApplyForceJump ()
	{
		Vector3 jump = new Vector3 (0, 5f, 7f);
		// VelocityChange adds the velocity at once, whatever the mass: 5 up and 7 forward along
		// the object's own axes.
		rigidbody.AddRelativeForce (jump, ForceMode.VelocityChange);
	}
	void resetAttack ()
	{
		// Returns to Idle whatever the game state is, then unlocks movement.
		animation.CrossFade ("Idle");
		
		
		isAttacked = false;
		
		
	}
	void Jump ()
	{
		// jumpState stays true until OnTriggerEnter sees Plane001.
		jumpState = true;
		setGravity ();
		// Switches the sound state to NONE if anything is playing.
		if (GameManager.Instance.GetSoundState () != GameManager.SoundState.NONE)
						GameManager.Instance.ChangeState (GameManager.SoundState.NONE);
	}



	void ApplyForce ()
	{
		// Adds 10.75 up and 5.5 forward as an instant velocity change, then sets the ConstantForce
		// component's force straight down. The object needs a ConstantForce component.
		Vector3 jump = new Vector3 (0, 10.75f, 5.5f);
		
		rigidbody.AddRelativeForce (jump, ForceMode.VelocityChange);
		Debug.LogError (" constant force apply jump="+gameObject.GetComponent<ConstantForce>().force);
		gameObject.GetComponent<ConstantForce>().force=new Vector3(0,-100000,0);
	}
	
	void bleed(){
		// Random.Range with integers excludes the upper bound, so the index is 0, 1 or 2, and
		// bloodSplatPos needs at least three entries.
		Instantiate (bloodSplat, bloodSplatPos [Random.Range (0, 3)].position, Quaternion.identity);
		
	}
	
	void JumpWaterSplashBleeed(){
		
	}
	void CreateCallOut(){
		// The tutorial runs only on episode 1, level 1. The touch callout appears only in joystick
		// mode, while the analytics event is logged in either mode.
		if (UserPrefs.currentLevel == 1 && UserPrefs.currentEpisode == 1) {
			if(UserPrefs.accelerometerFactor==2)
			Instantiate (Resources.Load ("TouchCallOut"));
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("GamePlay:Tutorial");
		}
	}
	void backToIdle(){
		// Ends the level-complete trumpet idle.
		animation.CrossFade ("Idle");
	}


}
