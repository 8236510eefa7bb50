using UnityEngine;

/// <summary>
/// On-screen joystick. position is the drag of the touch from where it went down, over the
/// stick's radius, each axis -1 to 1; it is zero when released or disabled.
/// </summary>
public class EasyMobileJoystick : MonoBehaviour
{
		public bool enableJoyStick;
		// Set once the player has touched the stick.
		public bool isJoyStickAlive;
		public Vector2 position;
		// Drag in pixels that gives a full deflection.
		public float radius = 100f;
		bool touching;
		Vector3 touchStart;

		void Update ()
		{
				if (!enableJoyStick || !Input.GetMouseButton (0)) {
						touching = false;
						position = Vector2.zero;
						return;
				}
				if (!touching) {
						touching = true;
						isJoyStickAlive = true;
						touchStart = Input.mousePosition;
				}
				position = new Vector2 (Mathf.Clamp ((Input.mousePosition.x - touchStart.x) / radius, -1, 1),
				                        Mathf.Clamp ((Input.mousePosition.y - touchStart.y) / radius, -1, 1));
		}
}
