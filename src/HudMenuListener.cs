using UnityEngine;

/// <summary>
/// A HUD label: the extra score on the object tagged Thumb, the health bars on the one tagged
/// HealthBar. It shows its text on the TextMesh beside it.
/// </summary>
public class HudMenuListener : MonoBehaviour
{
		// Health bars left; the bar starts full.
		public int BarCounter = 5;

		public void SetExtraScore (string score)
		{
				GetComponent<TextMesh> ().text = score;
		}

		public void SetHealthBar (int bars)
		{
				BarCounter = bars;
				GetComponent<TextMesh> ().text = bars.ToString ();
		}
}
