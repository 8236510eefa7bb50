using UnityEngine;

/// <summary>
/// Drives a traffic car forward at a speed from its engine torque and gear; zeroing them stops it.
/// </summary>
public class TraficController : MonoBehaviour
{
		public int CurrentGear = 1;
		public float EngineTorque = 600f;
		public float MaxEngineRPM = 3000f;
		public float MinEngineRPM = 1000f;

		void FixedUpdate ()
		{
				// 600 torque in first gear gives 6 units per second.
				Vector3 speed = new Vector3 (0, 0, EngineTorque * CurrentGear / 100f * Time.deltaTime);
				transform.Translate (speed);
		}
}
