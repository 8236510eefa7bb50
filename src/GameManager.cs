using UnityEngine;

/// <summary>
/// Holds the state of the level and the sound the game's audio plays for it. A level starts in
/// GAMEPLAY with no sound.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
		public enum GameState
		{
				GAMEPLAY,
				TUTORIAL,
				CAMERAROTATION,
				LEVELCOMPLETE,
				RATEUS,
				CRASHED,
				TIMEOVER
		}

		public enum SoundState
		{
				NONE,
				LEVELFAILSOUND,
				LEVELSUCCESSSOUND,
				METALSOUND,
				GARBAGEHITSOUND,
				WATERSOUND,
				BLASTSOUND,
				VEHICLECOLLISION,
				VEHICLECRASHSOUND,
				APPLAUSESOUND,
				TREEFALLINGSOUND,
				SCREAMSOUND,
				BUFALLOSOUND,
				DEERSOUND,
				ZEBRASOUND
		}

		GameState gameState = GameState.GAMEPLAY;
		SoundState soundState = SoundState.NONE;

		public GameState GetCurrentGameState ()
		{
				return gameState;
		}

		public SoundState GetSoundState ()
		{
				return soundState;
		}

		public void ChangeState (SoundState sound)
		{
				soundState = sound;
		}

		public void ChangeState (SoundState sound, GameState state)
		{
				soundState = sound;
				gameState = state;
		}

		public void AddCoins (int coins)
		{
				UserPrefs.totalCoins += coins;
		}
}
