/*
 * Simulates the player's contacts with prey, props, hazards and vehicles, and calls the level's
 * end methods directly. It then checks the food count, coins, health bar, game and sound state,
 * and the player's clip. Food comes from Constants.totalFoodPerLevel, coins from UserPrefs and
 * states from the GameManager instance, all set up fresh by the shared harness.
 */
using UnityEngine;
using Xunit;
using GameState = GameManager.GameState;
using SoundState = GameManager.SoundState;

public class ContactTests : GameTest
{
	[Fact]
	public void EatingTheLevelsFoodCompletesItAndATapShowsLevelComplete ()
	{
		Run (0.1f);
		// There are four prey with 2.6 s (130 frames) between them, longer than the 2.5 s
		// debounce. Each one counts and takes the level's food from 4 to 0.
		foreach (string prey in new string[] { "Deer", "Zebra", "bufallo", "Deer" }) {
			Hit (prey);
			Run (2.6f);
		}
		Assert.Equal (0, Food);
		AssertState (GameState.CAMERAROTATION, SoundState.APPLAUSESOUND);
		Assert.Equal (50, UserPrefs.totalCoins);
		Assert.Equal ("Idle Trumpet", Clip);
		Tap ();
		AssertState (GameState.LEVELCOMPLETE, SoundState.LEVELSUCCESSSOUND);
	}

	[Fact]
	public void FoodIsCountedPerEpisodeAndLevelWithATwoAndAHalfSecondDebounce ()
	{
		UserPrefs.currentEpisode = 2;
		UserPrefs.currentLevel = 3;
		Run (0.1f);
		Hit ("Zebra");
		// The deer arrives in the same frame as the zebra, so it is ignored: the count and sound
		// stay on the zebra.
		Hit ("Deer");
		Run (2.4f);
		// This is still only 2.4 s after the zebra, inside the window, so the deer again changes
		// nothing. The debounce is shared across prey, not kept per name.
		Hit ("Deer");
		// Index [1,2] holds episode 2, level 3, while the default level's [0,0] stays at 4, so
		// food is kept per episode and level.
		Assert.Equal (8, Constants.totalFoodPerLevel [1, 2]);
		Assert.Equal (SoundState.ZEBRASOUND, Game.GetSoundState ());
		Run (0.2f);
		Hit ("Deer");
		Assert.Equal (7, Constants.totalFoodPerLevel [1, 2]);
		Assert.Equal (SoundState.DEERSOUND, Game.GetSoundState ());
		Assert.Equal (4, Food);
	}

	[Fact]
	public void TheLevelCompletesOnlyOnceAndNeverAfterAFail ()
	{
		Run (0.1f);
		Control.GameLevelComplete ();
		Control.GameLevelComplete ();
		Run (2);
		Assert.Equal (50, UserPrefs.totalCoins);

		Level.Build ();
		Run (0.1f);
		Control.GameLevelFail ();
		Control.GameLevelComplete ();
		Run (2);
		// The fail's crash state and sound survive the later complete call.
		Assert.Equal (50, UserPrefs.totalCoins);
		AssertState (GameState.CAMERAROTATION, SoundState.VEHICLECRASHSOUND);
	}

	[Fact]
	public void SmashingPropsPaysCoinsAndShowsTheLabel ()
	{
		Run (0.1f);
		Hit ("Dustbin");
		Assert.Equal (5, UserPrefs.totalCoins);
		Assert.Equal (SoundState.METALSOUND, Game.GetSoundState ());
		Assert.Equal ("+5 Coins", GameObject.FindGameObjectWithTag ("Thumb").GetComponent<TextMesh> ().text);
		Hit ("Tree01");
		Assert.Equal (15, UserPrefs.totalCoins);
		Assert.Equal ("+10 Coins", GameObject.FindGameObjectWithTag ("Thumb").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void EachKindOfPropPlaysItsOwnSound ()
	{
		Run (0.1f);
		string[] props = { "Garbage", "Hydrint", "Tree" };
		SoundState[] sounds = { SoundState.GARBAGEHITSOUND, SoundState.WATERSOUND, SoundState.TREEFALLINGSOUND };
		for (int i = 0; i < props.Length; i++) {
			Hit (props [i]);
			Assert.Equal (sounds [i], Game.GetSoundState ());
		}
		Assert.Equal (20, UserPrefs.totalCoins);
	}

	[Fact]
	public void AMineCostsABarAndABulletSetsTheBarToThreeWithBlood ()
	{
		Run (0.1f);
		Hit ("Mine");
		Assert.Equal (4, Health.BarCounter);
		Assert.Equal ("4", Health.GetComponent<TextMesh> ().text);
		Assert.Equal (SoundState.BLASTSOUND, Game.GetSoundState ());
		Assert.Equal ("Hit Front", Clip);
		// If no object named Shot exists, Hit creates one with the Bullet tag.
		Hit ("Shot", "Bullet");
		Assert.Equal (3, Health.BarCounter);
		Assert.NotNull (GameObject.Find ("BloodSplat(Clone)"));
		Assert.Equal (GameState.GAMEPLAY, Game.GetCurrentGameState ());
	}

	[Fact]
	public void AMineAtFourBarsABulletAtOneBarOrAConeEndsTheGame ()
	{
		string[] hazards = { "Mine", "AxeMan", "Cone" };
		int[] bars = { 4, 1, 5 };
		for (int i = 0; i < hazards.Length; i++) {
			Level.Build ();
			Run (0.1f);
			// The bar is set directly. Each hazard ends the game while the count stays where it
			// was set.
			Health.BarCounter = bars [i];
			Hit (hazards [i]);
			Assert.Equal (bars [i], Health.BarCounter);
			Assert.Equal (GameState.CAMERAROTATION, Game.GetCurrentGameState ());
		}
	}

	[Fact]
	public void TheAudiIsBlastedCountedAsFoodAndItsTrafficStopped ()
	{
		Run (0.5f);
		GameObject car = GameObject.Find ("Audi");
		// After 0.5 s (25 frames) the car has reached about x = 17, so traffic has moved before
		// the hit.
		Assert.InRange (car.transform.position.x, 16.9f, 17.1f);
		Hit ("Audi");
		Vector3 hitAt = car.transform.position;
		Run (0.5f);
		Assert.Equal (3, Food);
		Assert.Equal (SoundState.VEHICLECOLLISION, Game.GetSoundState ());
		Assert.Equal ("Attack", Clip);
		Assert.Equal (hitAt.x, car.transform.position.x, 3);
		Assert.True (car.transform.position.y > hitAt.y);
		Run (1.6f);
		Assert.Null (car.GetComponent<TraficController> ());
		Hit ("Audi");
		Assert.Equal (3, Food);

		// Clearing the sound first makes the next check prove that the truck's hit set the
		// collision sound itself.
		Game.ChangeState (SoundState.NONE);
		Hit ("MonsterTruck");
		Assert.Equal (SoundState.VEHICLECOLLISION, Game.GetSoundState ());
		Assert.Equal ("Attack", Clip);
	}

	[Fact]
	public void AFailOrbitsTheCameraPlaysDeathAndATapShowsCrashed ()
	{
		Run (0.1f);
		Control.GameLevelFail ();
		AssertState (GameState.CAMERAROTATION, SoundState.VEHICLECRASHSOUND);
		Assert.True (Player.rigidbody.isKinematic);
		float yaw = Body.eulerAngles.y;
		Run (1.1f);
		Assert.Equal ("Death", Clip);
		// After 1.1 s the pivot has orbited 33° backwards, within 1°.
		AssertAngle (yaw - 33, Body.eulerAngles.y, 1);
		Tap ();
		AssertState (GameState.CRASHED, SoundState.LEVELFAILSOUND);
	}

	[Fact]
	public void TimeOverIdlesTheElephantAndDisablesTheJoystick ()
	{
		Run (0.1f);
		Game.ChangeState (SoundState.NONE, GameState.TIMEOVER);
		Run (0.02f);
		Assert.Equal ("Idle Trumpet", Clip);
		Assert.False (GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ().enableJoyStick);
	}
}
