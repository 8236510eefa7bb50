/*
 * Each frame finds the Player and eat tagged objects, divides their offset by its length to get
 * the unit direction from player to target, and logs it.
 */
using UnityEngine;

public class TargetDirection : MonoBehaviour
{
	

	// Use this for initialization
		void Start ()
		{
				
				
		}
		
		// Update is called once per frame
		void Update ()
		{
				Vector3 chaserPos=GameObject.FindGameObjectWithTag("Player").transform.position;
				Vector3 targetPos=GameObject.FindGameObjectWithTag("eat").transform.position;
				Vector3 offset = targetPos-chaserPos;
				float magnitude = offset.magnitude;
				Vector3 direction = offset/magnitude;
				Debug.LogError("The angle between lion and deer = "+direction);

				
				
		}
		
}
