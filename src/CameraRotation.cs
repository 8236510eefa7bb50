/// <summary>
/// The camera's orbit angle (x) and height (y), shared with SmoothFollow.
/// </summary>
public class CameraRotation
{
		public static float x;
		public static float y;
		public static float rotationFactor;
}
