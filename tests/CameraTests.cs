/*
 * Checks where the main camera settles around the elephant after simulated time. It measures
 * horizontal distance and height from the pivot separately. The tests cover follow during play,
 * the numbered views, end-of-game framing, the escape and lion modes, and the fallback model for a
 * locked choice.
 */
using System;
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	static Transform Camera { get { return GameObject.FindGameObjectWithTag ("MainCamera").transform; } }

	/// <summary>
	/// Distance in the x-z plane only, so height is asserted on its own; points (0,5,0) and (3,0,4)
	/// give 5.
	/// </summary>
	static float Flat (Vector3 a, Vector3 b)
	{
		return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z));
	}

	[Fact]
	public void TheCameraSpawnsTheElephantAndFollowsItsPivotWithDampedYawAndHeight ()
	{
		Assert.NotNull (GameObject.Find ("ElephantBrown(Clone)"));
		Player.transform.Rotate (0, 90, 0);
		CameraRotation.y = 2;
		Run (3);
		// Precision 1 rounds both sides to one decimal, so a flat distance of about 9.55 to 9.65
		// passes.
		Assert.Equal (9.6, Flat (Camera.position, Body.position), 1);
		Assert.Equal (Body.position.y + 2, Camera.position.y, 1);
		AssertAngle (Body.eulerAngles.y, Camera.eulerAngles.y, 0.5f);
		CameraRotation.y = 0;
		Run (3);
		// With CameraRotation.y back at 0, the height offset settles at 4.6/9, about 0.51.
		Assert.Equal (Body.position.y + 4.6f / 9, Camera.position.y, 1);
	}

	[Fact]
	public void EachCameraViewTurnsThePivotAndAnUnknownViewResetsToTheMainOne ()
	{
		Run (0.02f);
		SmoothFollow follow = Camera.GetComponent<SmoothFollow> ();
		float[] yaw = { 180, 0, 317, 270, 226, 180, 137, 90, 42 };
		float[] orbit = { 0, 0, 330, 270, 227, 180, 136, 90, 47 };
		for (int view = 0; view < 9; view++) {
			UserPrefs.currentCameraControl = view;
			follow.SetCameraAngle ();
			AssertAngle (yaw [view], Body.localRotation.eulerAngles.y);
			Assert.Equal (orbit [view], CameraRotation.x);
		}
		// View 9 is past the last table entry. The setting resets to 1, yet the pivot keeps view
		// 8's 42° rather than view 1's 0°.
		UserPrefs.currentCameraControl = 9;
		follow.SetCameraAngle ();
		Assert.Equal (1, UserPrefs.currentCameraControl);
		AssertAngle (42, Body.localRotation.eulerAngles.y);
	}

	[Fact]
	public void EndStatesFrameWideAndTheEscapeAndLionCamerasTakeOver ()
	{
		Run (0.02f);
		Control.gameEnd ();
		Run (3);
		Assert.Equal (7.4, Flat (Camera.position, Body.position), 1);
		Assert.Equal (Body.position.y + 6.6, Camera.position.y, 1);

		GameObject deer = GameObject.Find ("Deer");
		Camera.GetComponent<SmoothFollow> ().SetEscapeCamera (deer);
		Run (0.02f);
		Vector3 toDeer = deer.transform.position - Camera.position;
		// Both vectors have unit length, so a gap under 0.01 means the camera looks almost
		// straight at the deer.
		Assert.InRange (Vector3.Distance (Camera.rotation * Vector3.forward, toDeer / toDeer.magnitude), 0, 0.01f);

		Camera.gameObject.SendMessage ("SetLionCamera");
		Assert.Equal (5, SmoothFollow.distance);
	}

	[Fact]
	public void ALockedElephantFallsBackToTheBrownOne ()
	{
		UserPrefs.currentVehicle = 1;
		Level.Build ();
		Assert.NotNull (GameObject.Find ("ElephantBrown(Clone)"));
		UserPrefs.vehicleUnlockArray [1] = true;
		Level.Build ();
		Assert.NotNull (GameObject.Find ("ElephantGrey(Clone)"));
	}
}
