/*
 * Builds a fresh level before every test after resetting the static settings it reads. It offers
 * shortcuts for finding the player, its pivot, the manager and the HUD. It also steps the engine
 * in fixed 0.02 s frames and fakes contacts and touches. Parallel runs are disabled, so tests
 * sharing these statics run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test plays the example's level from a new scene and the settings' defaults.</summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		// These settings are statics that outlive a test, so each is set back before Level.Build
		// runs; only vehicle 0 starts unlocked.
		UserPrefs.totalCoins = 0;
		UserPrefs.currentVehicle = 0;
		UserPrefs.vehicleUnlockArray = new bool[] { true, false, false };
		Constants.isWhip = false;
		Level.Build ();
	}

	protected static GameObject Player { get { return GameObject.FindGameObjectWithTag ("Player"); } }
	protected static Wheels4Control Control { get { return Player.GetComponent<Wheels4Control> (); } }
	protected static Transform Body { get { return GameObject.Find ("EmptyBody").transform; } }
	protected static GameManager Game { get { return GameManager.Instance; } }
	protected static string Clip { get { return Player.animation.currentClip; } }
	/// <summary>
	/// This is food for the first episode and level; the table is indexed one below the episode and
	/// level numbers, as [1,2] holds episode 2, level 3.
	/// </summary>
	protected static int Food { get { return Constants.totalFoodPerLevel [0, 0]; } }
	protected static HudMenuListener Health { get { return GameObject.FindGameObjectWithTag ("HealthBar").GetComponent<HudMenuListener> (); } }

	protected static bool Flag (string name, string flag)
	{
		return GameObject.Find (name).GetComponent<Animator> ().GetBool (flag);
	}

	protected static void Run (float seconds)
	{
		// The frame count is seconds / 0.02 rounded half to even, so 0.1 s runs 5 frames and 0.01
		// s runs none.
		for (int frame = 0; frame < Math.Round (seconds / 0.02f); frame++)
			EngineHost.Step (0.02f);
	}

	/// <summary>The player runs into the named object, made with the tag if the level has none.</summary>
	protected static void Hit (string name, string tag = "Untagged")
	{
		GameObject thing = GameObject.Find (name);
		// A missing target is created on the spot, so contacts can be tested with objects the
		// level does not contain.
		if (thing == null) {
			thing = new GameObject (name);
			thing.tag = tag;
		}
		EngineHost.Contact (Player, thing);
	}

	/// <summary>Touches the joystick and drags it by x, y pixels (100 is a full deflection).</summary>
	protected static void Drag (float x, float y)
	{
		EngineHost.SetTouch (true, Vector3.zero);
		Run (0.02f);
		EngineHost.SetTouch (true, new Vector3 (x, y, 0));
	}

	protected static void Tap ()
	{
		EngineHost.SetTouch (true, Vector3.zero);
		Run (0.02f);
		EngineHost.SetTouch (false, Vector3.zero);
	}

	protected static void AssertState (GameManager.GameState state, GameManager.SoundState sound)
	{
		Assert.Equal (state, Game.GetCurrentGameState ());
		Assert.Equal (sound, Game.GetSoundState ());
	}

	protected static void AssertAngle (float expected, float actual, float tolerance = 0.01f)
	{
		// Folds the difference into -180..180 before taking its size, so 359 against 1 gives 2 and
		// -20 against 340 gives 0.
		Assert.InRange (Math.Abs (((actual - expected) % 360 + 540) % 360 - 180), 0, tolerance);
	}

	protected static string Logged (Action action)
	{
		TextWriter output = Console.Out, errors = Console.Error;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		Console.SetError (log);
		try {
			action ();
		} finally {
			Console.SetOut (output);
			Console.SetError (errors);
		}
		return log.ToString ();
	}
}
