/*
 * Decides whether a kite string is cut in the "KiteFlying" scene, where DrawPhysicsLine adds this
 * component to the "kite1" line. A collision records the hit object, spawns a short spark,
 * vibrates the phone and starts a timer. When the timer ends, the outcome depends on the platform.
 * On Android the string is cut only if the first touch is moving at that moment; with no touch the
 * line is lost and a life is taken. On other platforms the string is always cut. Each cut hides
 * the hit kite, adds 5 points, raises the shared cut count and frees one other kite to fall under
 * physics.
 */
using UnityEngine;
using System.Collections;

public class DestroyhThread : MonoBehaviour
{
	private Rigidbody rb;
	private bool iscollider;
	private bool touchstatus;
	private GameObject parent;
	private GameObject line;
	private GameControllScript gameController;
	public GameObject[] kitearary;
	private bool enemybool;
	public GameObject gameOvertext;
	/// <summary>
	/// Static, so all instances share one count and it keeps its value across scene reloads.
	/// GameControllScript and GamePlayUI reset it to 0. Reaching 4 completes the level.
	/// </summary>
	public static int cut=0;
	private GameObject rollObj;
	private GameObject sparkParticle;
	private GameObject spark;
	private Vector3 contactvalue;
	private int scorevalue=5;
	private bool childrun=true;
	private int lifevalue=1;
	public float waitTime=0.6f;
	
	void Awake()
	{
		// The fixed indexes used below depend on the order in which the tagged objects are
		// returned. The array must hold at least five entries.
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
		// The spark is placed at the first contact point of the collision.
		contactvalue = other.contacts[0].point;
		// spark stays non-null until Destroy removes it 0.8 s later, so hits inside that window
		// spawn no second effect.
		if (spark== null) {
			createEffect();
		}
		Handheld.Vibrate ();
		// The cut is decided waitTime seconds (0.6 by default) after the hit, so the touch state
		// is read then and not at impact.
		StartCoroutine (waitToLoad ());
		
	}
	
	

	
	void DestroyLine()
	{
		
		parent.gameObject.SetActive (false);
		
		gameController.AddScore (scorevalue);
		
		cut++;
		Debug.Log("cut value  "+cut);
		// The test is for equality, so the level-complete message goes to the Canvas only once, on
		// the fourth cut.
		if (cut == 4) {
			GameObject.Find("Canvas").SendMessage("LevelComplete");
			KiteScript.groundvalue = false;

		}
		// Each kite name frees a fixed slot; for example, cutting kite2 makes kitearary[4]
		// non-kinematic. MainMenu receives the cut kite through its Parent method.
		if (parent.name == "kite2") {

			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

			kitearary[4].rigidbody2D.isKinematic=false;



		} else if (parent.name == "kite3") {
			kitearary[3].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

		

		} else if (parent.name == "kite4") {
			kitearary[2].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			
	
		} else if (parent.name == "kite5") {
			kitearary[0].rigidbody2D.isKinematic=false;
			FindObjectOfType<MainMenu>().SendMessage("Parent",parent);
			
		}//else if
		KiteScript.linebool = false;
	}
	
	void handleMobileInput () {
		
		if(Input.touchCount>0){
			Touch theTouch=Input.touches[0];
			if(theTouch.phase== TouchPhase.Moved)
			{
				
				parent.SetActive (false);
				
				gameController.AddScore (scorevalue);
				
				cut++;
				if (cut == 4) {
					GameObject.Find("Canvas").SendMessage("LevelComplete");
					KiteScript.groundvalue = false;

				}

				if (parent.name == "kite2") {

					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

					kitearary[4].rigidbody2D.isKinematic=false;
				} else if (parent.name == "kite3") {
					kitearary[3].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

				
				} else if (parent.name == "kite4") {
					kitearary[2].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

					
				} else if (parent.name == "kite5") {
					kitearary[0].rigidbody2D.isKinematic=false;
					FindObjectOfType<MainMenu>().SendMessage("Parent",parent);

					
				}//else if
				
			}//if touch phase
		}
		else
		{
			// No touch when the timer ends. If the hit object is still active, the kite1 line is
			// hidden and upward force is switched off. Then one life is taken and the controller
			// checks for game over or a reload.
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
		yield return new  WaitForSeconds(waitTime);
		if (iscollider == true) {
		if (Application.platform == RuntimePlatform.Android) {
		
			handleMobileInput();

				} else {
					DestroyLine ();
				}
		}
		iscollider = false;

	}
	
	/// <summary>
	/// The Rollobject animator runs only while the first touch is moving. With no touch it keeps
	/// whatever state it had.
	/// </summary>
	void handleRollMove() {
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
		
		// The effect removes itself 0.8 s after it is created.
		spark= Instantiate(sparkParticle,contactvalue,Quaternion.identity)as GameObject;
		if(spark)
		{
			
			Destroy(spark,0.8f);
			
		}
		
	}

}
