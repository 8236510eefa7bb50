/*
 * Drives the elephant's attack and jump and moves it near the level's bystanders. It reads their
 * animator flags, positions and velocities to check when they flee, tire, die and disappear, and
 * whether a contact counts only once. The last test captures console output to read a logged
 * direction.
 */
using UnityEngine;
using Xunit;

public class PeopleTests : GameTest
{
	[Fact]
	public void AttackOnPressLungesOnceUntilItResets ()
	{
		Run (0.1f);
		Control.AttackOnPress ();
		// The second press changes nothing: velocity stays at one lunge of 5 up and 7 forward.
		Control.AttackOnPress ();
		Assert.Equal ("Attack", Clip);
		Assert.Equal (5, Player.rigidbody.velocity.y, 3);
		Assert.Equal (7, Player.rigidbody.velocity.z, 3);
		Run (0.7f);
		Assert.Equal ("Idle", Clip);
	}

	[Fact]
	public void AnAttackBlocksSteeringAndAJumpTurnsGravityOnForTwoSeconds ()
	{
		Run (0.1f);
		Player.SendMessage ("Attack");
		// Dragging up during the attack must not move the player; z is still 0 a second later.
		Drag (0, 50);
		Run (1);
		Assert.Equal ("Attack", Clip);
		Assert.Equal (0, Player.transform.position.z);
		// With the drag still held, the run clip returns 1.3 s after the attack.
		Run (0.3f);
		Assert.Equal ("Run", Clip);

		Game.ChangeState (GameManager.SoundState.METALSOUND);
		Player.SendMessage ("Jump");
		Assert.Equal (GameManager.SoundState.NONE, Game.GetSoundState ());
		Assert.True (Player.rigidbody.useGravity);
		Run (2.1f);
		Assert.False (Player.rigidbody.useGravity);
	}

	[Fact]
	public void BystandersFleeWhenThePlayerComesCloseAndAreKnockedAwayOnContact ()
	{
		Run (0.1f);
		Assert.False (Flag ("RunTiredMan", "IsRun"));
		// Moving the player to z = 10 brings both runners close enough to flee within half a
		// second.
		Player.transform.position = new Vector3 (0, 0, 10);
		Run (0.5f);
		Assert.True (Flag ("RunTiredMan", "IsRun"));
		Assert.True (Flag ("RunShoutMan", "IsRun"));
		Assert.InRange (GameObject.Find ("RunTiredMan").transform.position.z, 21.5f, 21.8f);
		Run (5);
		Assert.True (Flag ("RunTiredMan", "IsTired"));
		Assert.True (Flag ("RunShoutMan", "IsShout"));

		Hit ("RunTiredMan");
		Assert.Equal ("Attack", Clip);
		Run (0.3f);
		Assert.True (Flag ("RunTiredMan", "IsDeath"));
		Assert.True (GameObject.Find ("RunTiredMan").rigidbody.velocity.y > 0);
		// The knocked-away man is gone 3.8 s after the hit.
		Run (3.5f);
		Assert.Null (GameObject.Find ("RunTiredMan"));
	}

	[Fact]
	public void ABystandersContactCountsOnceAndSendsAttackOnlyInGameplay ()
	{
		Run (0.1f);
		Game.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.TUTORIAL);
		Hit ("RunShoutMan");
		Run (0.02f);
		Assert.True (GameObject.Find ("RunShoutMan").rigidbody.velocity.y > 0);
		Game.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
		// A second contact with the same man, now in gameplay, leaves the clip at Idle, so only
		// the first contact counted.
		Hit ("RunShoutMan");
		Assert.Equal ("Idle", Clip);
		Hit ("RunningMan");
		Assert.Equal ("Attack", Clip);
	}

	[Fact]
	public void TheRunningManIdlesWhenFarRunsWhenCloseAndIsRemovedByABuilding ()
	{
		Run (0.1f);
		Assert.True (Flag ("RunningMan", "IsIdle"));
		Player.transform.position = new Vector3 (6, 0, 14);
		Run (0.1f);
		Assert.True (Flag ("RunningMan", "IsRun"));
		// A contact between the man and an object named Building removes him within one frame.
		EngineHost.Contact (GameObject.Find ("RunningMan"), new GameObject ("Building"));
		Run (0.02f);
		Assert.Null (GameObject.Find ("RunningMan"));
	}

	[Fact]
	public void TheFootballerTogglesIdleEveryThreeSecondsAndIsBlownAwayOnlyOnce ()
	{
		Run (2.1f);
		Assert.True (Flag ("Footballer", "IsIdle"));
		Run (3);
		Assert.False (Flag ("Footballer", "IsIdle"));
		Hit ("Footballer");
		Assert.Equal ("Attack", Clip);
		Run (1.3f);
		Assert.True (GameObject.Find ("Footballer").rigidbody.velocity.y > 0);
		// The footballer, already blown away, ignores another hit.
		Hit ("Footballer");
		Assert.Equal ("Idle", Clip);
		Run (1.4f);
		Assert.Null (GameObject.Find ("Footballer"));
	}

	[Fact]
	public void TargetDirectionLogsTheUnitDirectionFromThePlayerToThePrey ()
	{
		Player.transform.position = new Vector3 (-30, 0, 0);
		string log = Logged (() => Run (0.02f));
		Assert.Contains ("The angle between lion and deer = (0.6, 0.0, 0.8)", log);
	}
}
