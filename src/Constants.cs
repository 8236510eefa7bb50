/// <summary>
/// Values shared by the game's scripts.
/// </summary>
public class Constants
{
		// Food left per [episode - 1, level - 1], filled by Wheels4Control.Start.
		public static int[,] totalFoodPerLevel;
		public static bool isWhip = false;
		// Forward speed at full joystick or tilt, as the keyboard's 6 units per second.
		public static float walkSpeed = 6f;
}
