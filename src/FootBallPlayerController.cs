using UnityEngine;

public class FootBallPlayerController : MonoBehaviour {

    // Use this for initialization
    void Start () {

        // First toggle after 2 seconds, then every 3 seconds.
        InvokeRepeating ("SwitchAnimations", 2, 3);

    }
	
	// Update is called once per frame
	void Update () {
	
	}


    void SwitchAnimations(){
		
		if (GetComponent<Animator>().GetBool("IsIdle"))
		{
			GetComponent<Animator>().SetBool("IsIdle",false);
		}
		else {
			GetComponent<Animator>().SetBool("IsIdle",true);
}
	}


    // Methode zur Kollistionserkennung (im Verhältnis zum SpielerPerso)
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // Stops further collision callbacks, so Attack and the blood effect fire only once per
            // player.
            rigidbody.detectCollisions = false;
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
            {
                //GC für die nicht mehr genutzten assets einsammeln assets und safty delete
                Resources.UnloadUnusedAssets();

                GameObject.FindGameObjectWithTag("Player").SendMessage("Attack");
            }
            //Particelsystem abspielen für Gegner
            Object.Instantiate(Resources.Load("BloodCrush"), gameObject.transform.position, gameObject.transform.rotation);

            // Short delay lets the blood effect appear before the body is blown away and removed
            // 2.5 seconds later.
            Invoke ("kill", 0.08f);

        }            
    }

    void kill (){

        rigidbody.AddExplosionForce(400, transform.position, 200, 0.5f);
        Destroy (gameObject, 2.5f);
    }
}
