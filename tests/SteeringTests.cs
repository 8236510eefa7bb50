/*
 * Feeds joystick drags, accelerometer tilts and keyboard axes into the running level. It checks
 * the elephant's clip or animator flags, how far it moves and how much it turns. Bands applies a
 * list of inputs one by one and asserts the clip after each. It then measures how fast the last
 * held input moves the elephant back.
 */
using System;
using UnityEngine;
using Xunit;

public class SteeringTests : GameTest
{
	static Animator Animator { get { return Player.GetComponent<Animator> (); } }

	[Fact]
	public void DraggingTheJoystickUpWalksTheElephantForwardAndSidewaysTurnsIt ()
	{
		Run (0.1f);
		// A drag of 20 of the 100-pixel full deflection forward, with 10 sideways, gives a walk
		// that covers about 1.2 units and turns about 5° in a second.
		Drag (10, 20);
		Run (1);
		Assert.Equal ("Walk", Clip);
		Assert.InRange (Player.transform.position.z, 1.1f, 1.25f);
		Assert.InRange (Player.transform.eulerAngles.y, 4.8f, 5.1f);
	}

	[Fact]
	public void TheTutorialCallOutStaysUntilTheJoystickIsTouchedWhichWorksOnlyInGameplay ()
	{
		string log = Logged (() => Run (2.1f));
		Assert.Contains ("GamePlay:Tutorial", log);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("JumpCallOut"));
		Drag (0, 0);
		Run (0.02f);
		Assert.Null (GameObject.FindGameObjectWithTag ("JumpCallOut"));

		EasyMobileJoystick stick = GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
		Assert.True (stick.enableJoyStick);
		Game.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.TUTORIAL);
		Run (0.02f);
		// Switching to the tutorial state disables the joystick by the next frame.
		Assert.False (stick.enableJoyStick);
	}

	[Fact]
	public void JoystickBandsPickIdleWalkOrRunAndTheEdgeChangesNothing ()
	{
		Run (0.1f);
		Drag (0, 0);
		Bands (y => EngineHost.SetTouch (true, new Vector3 (0, y, 0)), new float[] { 5, 20, 30, -25, -5, -20 },
		       new string[] { "Idle", "Walk", "Run", "Run", "Idle", "Walk" }, 0.8f);
	}

	[Fact]
	public void TiltingPastTheCalibratedPoseRunsAndTiltingSidewaysTurns ()
	{
		// Set here because the constructor does not reset this setting.
		UserPrefs.accelerometerFactor = 1;
		Run (0.1f);
		EngineHost.SetAcceleration (new Vector3 (0, 0.3f, 0));
		// Calibrates at the current 0.3 tilt, so holding that pose leaves the elephant idle and in
		// place.
		Player.GetComponent<Wheels4Control> ().setAccelerometerReference ();
		Run (0.5f);
		Assert.Equal ("Idle", Clip);
		Assert.Equal (0, Player.transform.position.z);
		EngineHost.SetAcceleration (new Vector3 (0.5f, 0.6f, 0));
		Run (1);
		Assert.Equal ("Run", Clip);
		Assert.InRange (Player.transform.position.magnitude, 3.4f, 3.6f);
		Assert.InRange (Player.transform.eulerAngles.y, 24.5f, 25.5f);
	}

	[Fact]
	public void TiltBandsPickIdleWalkRunOrBackAndTheEdgeChangesNothing ()
	{
		UserPrefs.accelerometerFactor = 1;
		Bands (y => EngineHost.SetAcceleration (new Vector3 (0, y, 0)), new float[] { 0.15f, 0.3f, -0.02f, 0.05f, -0.1f },
		       new string[] { "Walk", "Run", "Run", "Idle", "Walk" }, 0.7f);
	}

	/// <summary>Each input value plays its clip; the last one walks back at the given speed.</summary>
	static void Bands (Action<float> input, float[] values, string[] clips, float backPerSecond)
	{
		for (int i = 0; i < values.Length; i++) {
			input (values [i]);
			// Each input is held for 5 frames before its clip is checked.
			Run (0.1f);
			Assert.Equal (clips [i], Clip);
		}
		float z = Player.transform.position.z;
		Run (1);
		// The last input must move z back by backPerSecond over the second, checked to two
		// decimals.
		Assert.Equal (z - backPerSecond, Player.transform.position.z, 2);
	}

	[Fact]
	public void TheKeyboardRunsAndTurnsContinuouslyWhileMoving ()
	{
		EngineHost.SetPlatform (RuntimePlatform.WindowsPlayer);
		EngineHost.SetAxis ("Vertical", 0.5f);
		EngineHost.SetAxis ("Horizontal", 1);
		Run (1);
		Assert.True (Animator.GetBool ("IsRun"));
		Assert.False (Animator.GetBool ("IsIdle"));
		// Moving while turning keeps turning, reaching about 40° after one second.
		Assert.InRange (Player.transform.eulerAngles.y, 39.5f, 40.5f);
		Assert.InRange (Player.transform.position.magnitude, 2.85f, 3f);
	}

	[Fact]
	public void StandingTheKeyboardTurnsInTwentyDegreeStepsAndWhipModeRunsFast ()
	{
		EngineHost.SetPlatform (RuntimePlatform.WindowsPlayer);
		EngineHost.SetAxis ("Horizontal", -1);
		Run (0.3f);
		Assert.True (Animator.GetBool ("IsLeftTurn"));
		Assert.True (Animator.GetBool ("IsIdle"));
		// Standing still, a held left input turns in 20° steps: 340 after 0.3 s and 320 after 0.6
		// s.
		AssertAngle (340, Player.transform.eulerAngles.y, 0.1f);
		Run (0.3f);
		AssertAngle (320, Player.transform.eulerAngles.y, 0.1f);

		EngineHost.SetAxis ("Horizontal", 0);
		EngineHost.SetAxis ("Vertical", 0.05f);
		Constants.isWhip = true;
		Vector3 start = Player.transform.position;
		Run (1);
		Assert.True (Animator.GetBool ("IsRunFast"));
		// Whip mode with a small forward input covers about 10 units in one second.
		Assert.Equal (10, Vector3.Distance (start, Player.transform.position), 1);
	}
}
