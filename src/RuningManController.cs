/*
 * Toggles a figure between running and idle each frame depending on whether a Player-tagged object
 * is within 15 units, moving it forward along local z while running. A player collision ends this:
 * it spawns a blood effect at once, sends the player an Attack message during gameplay, sets the
 * death flag, applies an explosion force and schedules destruction. Touching an object named
 * Building destroys it immediately.
 */
using UnityEngine;
public class RuningManController : MonoBehaviour
{
		/// <summary>
		/// Set on the first player hit; it stops all Update logic so the run/idle toggling cannot
		/// override the death flags.
		/// </summary>
		bool isRanOnce;
		bool chkAttack;

		// Use this for initialization
		void Start ()
		{
				isRanOnce = false;
				chkAttack = false;
				GetComponent<Animator> ().SetBool ("IsRun", false);
		}
    
		// Update is called once per frame
		void Update ()
		{
				if (!isRanOnce) {
						// Checked every frame, so the figure returns to idle and stops when the
						// player leaves the 15-unit range; a missing player gives distance 0 and
						// counts as in range.
						if (calculateDistance () < 15) {
								if (!GetComponent<Animator> ().GetBool ("IsRun")) {
										GetComponent<Animator> ().SetBool ("IsRun", true);
										GetComponent<Animator> ().SetBool ("IsIdle", false);
										GetComponent<Animator> ().SetBool ("IsWalk", false);
										GetComponent<Animator> ().SetBool ("IsShout", false);
										GetComponent<Animator> ().SetBool ("IsTired", false);
										GetComponent<Animator> ().SetBool ("IsDeath", false);
								}
						} else {
								if (!GetComponent<Animator> ().GetBool ("IsIdle")) {
										GetComponent<Animator> ().SetBool ("IsIdle", true);
										GetComponent<Animator> ().SetBool ("IsRun", false);
										GetComponent<Animator> ().SetBool ("IsWalk", false);
										GetComponent<Animator> ().SetBool ("IsShout", false);
										GetComponent<Animator> ().SetBool ("IsTired", false);
										GetComponent<Animator> ().SetBool ("IsDeath", false);
								}
						}
						if (GetComponent<Animator> ().GetBool ("IsRun")) {
								Vector3 speed = new Vector3 (0, 0, 4.5f * Time.deltaTime);
								transform.Translate (speed);
						}
				}
		}

		float calculateDistance ()
		{
				float distance = 0;
				if (GameObject.FindGameObjectWithTag ("Player") != null) {
						distance = Vector3.Distance (GameObject.FindGameObjectWithTag ("Player").transform.position, transform.position);
				}
				return distance;
		}

		void SetranOnce ()
		{
				if (!GetComponent<Animator> ().GetBool ("IsIdle")) {
						GetComponent<Animator> ().SetBool ("IsIdle", true);
						GetComponent<Animator> ().SetBool ("IsRun", false);
				}
		}

		void OnCollisionEnter (Collision collision)
		{
				if (collision.gameObject.tag == "Player" && !chkAttack) {
						isRanOnce = true;
						chkAttack = true;
			// The blood effect appears at the moment of contact, before the death flags and the
			// force applied in kill.
			Instantiate(Resources.Load("BloodCrush"), gameObject.transform.position, gameObject.transform.rotation);
												if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
								Resources.UnloadUnusedAssets ();
								GameObject.FindGameObjectWithTag ("Player").SendMessage ("Attack");
						}
						GetComponent<Animator> ().SetBool ("IsRun", false);
						GetComponent<Animator> ().SetBool ("IsIdle", false);
						GetComponent<Animator> ().SetBool ("IsWalk", false);
						GetComponent<Animator> ().SetBool ("IsShout", false);
						GetComponent<Animator> ().SetBool ("IsTired", false);
						GetComponent<Animator> ().SetBool ("IsDeath", true);
						kill ();
				} else {
						// A non-player contact ends the figure only when the other object's name
						// is exactly Building, with no effect spawned.
						if (collision.gameObject.name == "Building") {
								Destroy (gameObject);
						}
				}
		}

		void kill ()
		{
				Debug.LogError ("Killing");
				rigidbody.AddExplosionForce (15000f, transform.position, 200f, 5f);
				// Destruction is 3.5 seconds out, so moveDown at 2 seconds still finds the object.
				Destroy (gameObject, 3.5f);
				Invoke ("moveDown", 2.0f);
		}

		void moveDown ()
		{
				// Moves the rigidbody's center of mass to a huge local y offset, changing how
				// physics turns the body during its last second and a half.
				rigidbody.centerOfMass = new Vector3 (0f, 500000000, 0f);
		}
}
