/*
 * Runs a scripted session on the built level: Main alternates input changes and contacts with
 * Play, which steps 0.1-second frames and prints one status line. Play finds the elephant and the
 * HUD by their tags, so Level.Build must run first.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: builds episode 1 level 1 on the stand-in engine and plays it, doing the engine's part
/// (frames, touch, contacts) and printing what the game holds after each step.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Level.Build ();
		Play ("start", 0.5f);
		EngineHost.SetTouch (true, new Vector3 (300, 100, 0));
		Play ("touch the joystick", 0.5f);
		// The touch stays held, so the joystick's start point stays at (300, 100). With radius
		// 100, this drag reads (0.15, 0.5).
		EngineHost.SetTouch (true, new Vector3 (315, 150, 0));
		Play ("drag it forward and right", 3f);
		EngineHost.SetTouch (false, Vector3.zero);
		Play ("release it", 0.5f);
		foreach (string thing in new string[] { "Deer", "Dustbin", "Mine", "Audi", "RunTiredMan", "Footballer", "Zebra", "bufallo" }) {
			EngineHost.Contact (GameObject.FindGameObjectWithTag ("Player"), GameObject.Find (thing));
			Play ("run into " + thing, 2.6f);
		}
		EngineHost.SetTouch (true, new Vector3 (300, 100, 0));
		Play ("tap", 0.1f);
	}

	static void Play (string step, float seconds)
	{
		// Rounding matters here: a float quotient such as 2.6f / 0.1f may land just off 26, and
		// rounding still gives 26 frames.
		for (int frame = 0; frame < Math.Round (seconds / 0.1f); frame++)
			EngineHost.Step (0.1f);
		GameObject elephant = GameObject.FindGameObjectWithTag ("Player");
		GameManager game = GameManager.Instance;
		Console.WriteLine ("{0,-26} elephant {1} {2,-11} camera {3} | {4} {5} | coins {6} food {7} bars {8} label {9} | {10}",
			step, elephant.transform.position, elephant.animation.currentClip, GameObject.FindGameObjectWithTag ("MainCamera").transform.position,
			game.GetCurrentGameState (), game.GetSoundState (), UserPrefs.totalCoins, Constants.totalFoodPerLevel [0, 0],
			GameObject.FindGameObjectWithTag ("HealthBar").GetComponent<HudMenuListener> ().BarCounter,
			GameObject.FindGameObjectWithTag ("Thumb").GetComponent<TextMesh> ().text ?? "-",
			Bystander ("RunTiredMan") + Bystander ("RunShoutMan") + Bystander ("RunningMan") + Bystander ("Footballer"));
	}

	/// <summary>
	/// Gives "gone" for a missing or destroyed person. Otherwise it gives the first set flag in
	/// this order without its "Is" prefix, such as "Death", or "-" if none is set.
	/// </summary>
	static string Bystander (string name)
	{
		GameObject person = GameObject.Find (name);
		string state = person ? "-" : "gone";
		if (person)
			foreach (string flag in new string[] { "IsDeath", "IsRun", "IsShout", "IsTired", "IsIdle" })
				if (person.GetComponent<Animator> ().GetBool (flag)) {
					state = flag.Substring (2);
					break;
				}
		return name + " " + state + " ";
	}
}
