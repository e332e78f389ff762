/*
 * Does the string-cut check for the "KiteFlying 1" and "KiteFlying 2" scenes, where
 * DrawPhysicsLine adds it to "kite1" and first sets the shared wait time. It works like
 * DestroyhThread but with different numbers. A cut scores 8 points. Six cuts complete the level.
 * Six kite names map to the kite each one frees. A hit still starts a timer. On Android, the first
 * touch at timeout decides between a cut and the loss of the line and a life; other platforms
 * always cut.
 */
using UnityEngine;
using System.Collections;

public class DestroyhThreadLevel2 : MonoBehaviour
{

	private Rigidbody rb;
	private bool iscollider;
	private bool touchstatus;
	private GameObject parent;
	private GameObject line;
	private GameControllScript gameController;
	public GameObject[] kitearary;
	private bool enemybool;
	/// <summary>
	/// Shared static count of cuts in these levels. It is reset to 0 by GameControllScript and
	/// GamePlayUI. When it reaches 6, the level-complete message is sent.
	/// </summary>
	public static int cutting=0;
	private GameObject rollObj;
	private GameObject sparkParticle;
	private GameObject spark;
	private Vector3 contactvalue;
	private int scorevalue=8;
	private bool childrun=true;
	private int lifevalue=1;
	/// <summary>
	/// Static and shared by every instance; DrawPhysicsLine sets it to 0.3 for "KiteFlying 1" and
	/// lowers it to 0.1 for "KiteFlying 2".
	/// </summary>
	public static float waitTime=0.3f;

	void Awake()
	{
		// The highest index used below is 6, so at least seven tagged objects must be found. Which
		// kite each slot holds depends on the return order.
		kitearary = GameObject.FindGameObjectsWithTag ("Kite");
		rb = this.GetComponent<Rigidbody> ();
		rollObj = GameObject.Find ("Rollobject");

		sparkParticle = Resources.Load ("Sparkle Rising")as GameObject;
		
		GameObject gameControllerObject= GameObject.Find ("GameController");
		if (gameControllerObject != null) {
			gameController= gameControllerObject.GetComponent <GameControllScript>();
		}//if gameController
		if (gameController == null) {
			Debug.Log("Cannot find 'GameController' script");
		}

	}

	void Update()
	{
		handleRollMove ();
	}
	void OnCollisionEnter(Collision other)
	{
		iscollider = true;
		parent = other.transform.gameObject;
		// The spark effect is placed at the first contact point.
		contactvalue = other.contacts[0].point;
		// No new effect is made while the previous one (0.8 s lifetime) still exists.
		if (spark== null) {
			createEffect();
		}
		Handheld.Vibrate ();
		// Each collision starts its own timer. A second hit during a wait sets iscollider again,
		// so that later timer can still act.
		StartCoroutine (waitToLoad ());

	}


	
	void DestroyLine()
	{
		parent.gameObject.SetActive (false);

		gameController.AddScore (scorevalue);

		cutting++;
		Debug.Log("cutting value  "+cutting);
		// Equality means the Canvas gets LevelComplete exactly once, on the sixth cut.
		if (cutting == 6) {
			GameObject.Find("Canvas").SendMessage("LevelComplete");
			KiteScript.groundvalue = false;

		}
		// The mapping from cut kite to freed slot is kite2→6, kite3→5, kite4→4, kite5→1, kite6→0,
		// kite7→3. Any other name frees nothing. MainMenu is still told about kites 2 to 7 only.
		if (parent.name == "kite2") {

			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			kitearary[6].rigidbody2D.isKinematic=false;

		} else if (parent.name == "kite3") {
			kitearary[5].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			
		} else if (parent.name == "kite4") {
			kitearary[4].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			
		} else if (parent.name == "kite5") {
			kitearary[1].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			
		} else if (parent.name == "kite6") {
			kitearary[0].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			
		} else if (parent.name == "kite7") {
			kitearary[3].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

			
		}//else if
		KiteScript.linebool = false;
	}

	void handleMobileInput () {
		
		// Only the first touch counts. It must be in the Moved phase when the wait ends for the
		// cut to happen.
		if(Input.touchCount>0){
			Touch theTouch=Input.touches[0];
			if(theTouch.phase== TouchPhase.Moved)
			{
				
				parent.SetActive (false);
				
				gameController.AddScore (scorevalue);

				cutting++;
				if (cutting == 6) {
					GameObject.Find("Canvas").SendMessage("LevelComplete");
					KiteScript.groundvalue = false;

				}
				if (parent.name == "kite2") {

					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
					kitearary[6].rigidbody2D.isKinematic=false;

				} else if (parent.name == "kite3") {
					kitearary[5].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
					
				} else if (parent.name == "kite4") {
					kitearary[4].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
					
				} else if (parent.name == "kite5") {
					kitearary[1].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
					
				} else if (parent.name == "kite6") {
					kitearary[0].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
					
				} else if (parent.name == "kite7") {
					kitearary[3].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

					
				}//else if
				
			}//if touch phase
		}
		else
		{
			// Without a touch, the line is lost only if the hit object is still active. Then the
			// kite1 line is hidden, upward force stops, one life is taken and KiteGround decides
			// between game over and a reload.
			if(parent.activeSelf)
			{
				
				line=GameObject.Find("kite1");
				line.SetActive(false);
				DrawPhysicsLine.upforcebool=false;
				
				gameController.DecreaseLife(lifevalue);
				gameController.KiteGround ();
			}
		}
		
		
	}


	IEnumerator waitToLoad()
	{
		// This reads the static waitTime at the moment of the hit. In "KiteFlying 2" the decision
		// therefore comes 0.1 s after the collision, which is three times faster than in
		// "KiteFlying 1".
		yield return new  WaitForSeconds(waitTime);
		if (iscollider == true) {
		if (Application.platform == RuntimePlatform.Android) {
			handleMobileInput();
				} else {
					DestroyLine ();
				}
		}
		// Cleared after every wait, so a timer only acts if a collision happened since the last
		// one finished.
		iscollider = false;

	}

	void handleRollMove() {
		
		// Plays the Rollobject animation only while the first touch is moving. With no touch the
		// animator is left as it is.
		if (Input.touchCount > 0 ) { // user is touching the screen
			
			
			Touch touch = Input.touches[0]; // get the touch
			if (touch.phase ==  TouchPhase.Moved ) {
				
				rollObj.GetComponent<Animator>().enabled=true;
				
			}
			else{
				
				rollObj.GetComponent<Animator>().enabled=false;
				
			}

		}
	}

	private void createEffect()
	{

		// The spark appears at the stored contact point and destroys itself after 0.8 s.
		spark= Instantiate(sparkParticle,contactvalue,Quaternion.identity)as GameObject;
		if(spark)
		{
			
			Destroy(spark,0.8f);
			
		}

	}

	
}
