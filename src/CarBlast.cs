using UnityEngine;

/// <summary>
/// On a traffic car: blastCar throws it once, as a bystander is thrown when killed.
/// </summary>
public class CarBlast : MonoBehaviour
{
		public bool alreadyBlast;

		public void blastCar ()
		{
				alreadyBlast = true;
				rigidbody.AddExplosionForce (15000f, transform.position, 200f, 5f);
		}
}
