/// <summary>
/// The player's settings and progress.
/// </summary>
public class UserPrefs
{
		// The camera view SmoothFollow.SetCameraAngle applies, 0 to 8.
		public static int currentCameraControl = 0;
		// 2 steers with the joystick, 1 with the tilt.
		public static int accelerometerFactor = 2;
		public static int currentVehicle = 0;
		// Brown, grey and pink elephant: only the brown one is unlocked.
		public static bool[] vehicleUnlockArray = new bool[] { true, false, false };
		public static int currentEpisode = 1;
		public static int currentLevel = 1;
		public static int totalCoins = 0;
}
