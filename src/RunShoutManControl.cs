/*
 * Makes a figure run forward along its local z axis once a Player-tagged object comes within 15
 * units, then switch to a shout pose five seconds later. Each pose change sets all six Animator
 * bool flags together, with only the chosen one true. On its first player collision it sends the
 * player an Attack message during gameplay, gets thrown by an explosion force, then spawns a blood
 * effect, plays death and destroys itself.
 */
using UnityEngine;

public class RunShoutManControl : MonoBehaviour
{
		/// <summary>
		/// Set when the run starts, so the approach check fires only once even after SetShout
		/// clears IsRun.
		/// </summary>
		bool runOnce;
		bool chkAttack;
		// Use this for initialization
		void Start ()
		{
				runOnce = false;
				chkAttack = false;
		}
   
		// Update is called once per frame
		void Update ()
		{
				// CalculateDistance returns 0 when no Player-tagged object exists, so the under-15
				// test also passes then.
				if (CalculateDistance () < 15 && !GetComponent<Animator> ().GetBool ("IsRun") && !runOnce) {
						runOnce = true;
						GetComponent<Animator> ().SetBool ("IsRun", true);
						GetComponent<Animator> ().SetBool ("IsIdle", false);
						GetComponent<Animator> ().SetBool ("IsWalk", false);
						GetComponent<Animator> ().SetBool ("IsShout", false);
						GetComponent<Animator> ().SetBool ("IsTired", false);
						GetComponent<Animator> ().SetBool ("IsDeath", false);

						// Calls SetShout by name after 5 seconds; it clears IsRun, which stops the
						// movement below.
						Invoke ("SetShout", 5.0f);
				}
			
				if (GetComponent<Animator> ().GetBool ("IsRun")) {
						// 4.5 units per second; at 60 fps that is 0.075 units per frame.
						Vector3 speed = new Vector3 (0, 0, 4.5f * Time.deltaTime);
						transform.Translate (speed);
				}
		}

		float CalculateDistance ()
		{
				float distance = 0;
				if (GameObject.FindGameObjectWithTag ("Player") != null) {
						distance = Vector3.Distance (GameObject.FindGameObjectWithTag ("Player").transform.position, transform.position);
				}
				return distance;
		}

		void SetShout ()
		{
			if (!GetComponent<Animator> ().GetBool ("IsShout")) {
						GetComponent<Animator> ().SetBool ("IsShout", true);
						GetComponent<Animator> ().SetBool ("IsRun", false);
						GetComponent<Animator> ().SetBool ("IsIdle", false);
						GetComponent<Animator> ().SetBool ("IsWalk", false);
						GetComponent<Animator> ().SetBool ("IsTired", false);
						GetComponent<Animator> ().SetBool ("IsDeath", false);
				}
		}
   
		void OnCollisionEnter (Collision collision)
		{
				// chkAttack lets only the first player contact through; later collisions are
				// ignored.
				if (collision.gameObject.tag == "Player" && !chkAttack) {
						chkAttack = true;
						if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
								Resources.UnloadUnusedAssets ();
								GameObject.FindGameObjectWithTag ("Player").SendMessage ("Attack");
						}
						kill ();
				}
		}

		void kill ()
		{
				// The idle flags hold for 0.5 seconds, then DestroyCivilian spawns blood, sets
				// IsDeath and removes the object 3.5 seconds after that.
				rigidbody.AddExplosionForce (15000f, transform.position, 200f, 5f);
				GetComponent<Animator> ().SetBool ("IsRun", false);
				GetComponent<Animator> ().SetBool ("IsIdle", true);
				GetComponent<Animator> ().SetBool ("IsWalk", false);
				GetComponent<Animator> ().SetBool ("IsShout", false);
				GetComponent<Animator> ().SetBool ("IsTired", false);
				GetComponent<Animator> ().SetBool ("IsDeath", false);
				Invoke ("DestroyCivilian", 0.5f);
		}

		void DestroyCivilian ()
	{
		Instantiate(Resources.Load("BloodCrush"), gameObject.transform.position, gameObject.transform.rotation);
				GetComponent<Animator> ().SetBool ("IsRun", false);
				GetComponent<Animator> ().SetBool ("IsIdle", false);
				GetComponent<Animator> ().SetBool ("IsWalk", false);
				GetComponent<Animator> ().SetBool ("IsShout", false);
				GetComponent<Animator> ().SetBool ("IsTired", false);
				GetComponent<Animator> ().SetBool ("IsDeath", true);
				Destroy (gameObject, 3.5f);
		}
}
