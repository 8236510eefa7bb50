/// <summary>
/// Values shared by the game's scripts.
/// </summary>
public class Constants
{
		// Food left per [episode - 1, level - 1], filled by Wheels4Control.Start.
		public static int[,] totalFoodPerLevel;
		public static bool isWhip = false;
		// Units per second per unit of joystick or keyboard axis; tilt moves at twice this.
		public static float walkSpeed = 6f;
}
