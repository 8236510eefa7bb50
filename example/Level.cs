/*
 * Builds the level's scene in code. Build resets the host and the settings, registers the
 * elephants and the touch call-out as prefabs, then places every scene object. Put makes a tagged
 * object on the ground, Person adds a body and an Animator, and Elephant makes the Player prefab
 * whose marker children Child places.
 */
using UnityEngine;

/// <summary>
/// Episode 1 level 1 as the editor's scene and prefabs hold it: objects, tags, components and the
/// prefabs registered as resources. Art and effects are blank placeholders.
/// </summary>
public static class Level
{
	public static void Build ()
	{
		// Reset must come first: it clears the scene and sets the platform back to WindowsPlayer,
		// so SetPlatform only holds if it follows.
		EngineHost.Reset ();
		EngineHost.SetPlatform (RuntimePlatform.Android);
		UserPrefs.currentEpisode = 1;
		UserPrefs.currentLevel = 1;
		UserPrefs.accelerometerFactor = 2;

		// AddComponent sends Awake, which stores this object as GameManager.Instance, so later
		// lookups reuse it instead of creating a new manager.
		new GameObject ("GameManager").AddComponent<GameManager> ();
		foreach (string elephant in new string[] { "ElephantBrown", "ElephantGrey", "ElephantPink" })
			EngineHost.Register ("ElephantPrefabs/" + elephant, Elephant (elephant));
		EngineHost.Register ("TouchCallOut", Put ("TouchCallOut", "JumpCallOut", 0, 0));

		Put ("Joystick", "Joystick", 0, 0).AddComponent<EasyMobileJoystick> ();
		foreach (string hud in new string[] { "Thumb", "HealthBar" }) {
			GameObject label = Put (hud, hud, 0, 0);
			label.AddComponent<TextMesh> ();
			label.AddComponent<HudMenuListener> ();
		}
		// The camera spawns the chosen elephant itself.
		Put ("Main Camera", "MainCamera", 0, -10).AddComponent<SmoothFollow> ();

		Put ("Deer", "eat", 0, 40);
		Put ("Zebra", "eat", 10, 40);
		Put ("bufallo", "eat", -10, 40);
		Put ("Dustbin", "Untagged", 4, 10);
		Put ("Tree01", "Untagged", -4, 12);
		Put ("Mine", "mine", 0, 15);
		Person ("RunTiredMan", 3, 20).AddComponent<RunTiredManControl> ();
		Person ("RunShoutMan", -3, 22).AddComponent<RunShoutManControl> ();
		Person ("RunningMan", 6, 24).AddComponent<RuningManController> ();
		Person ("Footballer", -6, 26).AddComponent<FootBallPlayerController> ();
		GameObject car = Put ("Audi", "Untagged", 20, 30);
		// Yaw 270 turns local forward to world -x, so TraficController's forward drive of 6 units
		// per second moves the car from x = 20 toward x = 0.
		car.transform.rotation = Quaternion.Euler (0, 270, 0);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<CarBlast> ();
		car.AddComponent<TraficController> ();
		Put ("Radar", "Untagged", 0, 0).AddComponent<TargetDirection> ();
	}

	static GameObject Put (string name, string tag, float x, float z)
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.position = new Vector3 (x, 0, z);
		return o;
	}

	static GameObject Person (string name, float x, float z)
	{
		GameObject person = Put (name, "Untagged", x, z);
		person.AddComponent<Rigidbody> ();
		person.AddComponent<Animator> ();
		return person;
	}

	static GameObject Elephant (string name)
	{
		GameObject elephant = Person (name, 0, 0);
		elephant.tag = "Player";
		elephant.AddComponent<Animation> ();
		elephant.AddComponent<ConstantForce> ();
		Wheels4Control control = elephant.AddComponent<Wheels4Control> ();
		// The markers sit at x -1, 0 and 1, z 2, height 1. Keeping them in this array lets
		// Instantiate point each clone's array at the clone's own markers.
		control.bloodSplatPos = new Transform[3];
		for (int i = 0; i < 3; i++)
			control.bloodSplatPos [i] = Child (elephant, "BloodSplatPos", i - 1, 2);
		Child (elephant, "EmptyBody", 0, 0);
		return elephant;
	}

	static Transform Child (GameObject parent, string name, float x, float z)
	{
		Transform child = new GameObject (name).transform;
		child.position = new Vector3 (x, 1, z);
		child.parent = parent.transform;
		return child;
	}
}
