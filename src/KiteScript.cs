/*
 * Moves the kite. Vertical and horizontal input are clamped to a fixed box, and accelerometer tilt
 * is applied once play has started. The kite is watched for touching the lower bound, which counts
 * as landing. Static flags shared with the other scripts control tilt, line cleanup and whether
 * landing costs a life. Both landing and any collision report to GameControllScript through
 * KiteGround.
 */
using UnityEngine;

public class KiteScript : MonoBehaviour {
	
	public float upForce;
	public float forwardSpeed;
	public bool isDead = false;
	private Animator anim;

	private bool flap;
	public Vector2 pos;
	private Rigidbody2D rb;
	private GameObject gameobj;
	private Vector3 movement;
	public float tilt;
	/// <summary>
	/// Set by DrawPhysicsLine on the first click. It is cleared on collision, game over and scene
	/// changes. It controls whether accelerometer x steers the kite.
	/// </summary>
	public static bool tiltbool=false;
	public float speed = 0.1F;
	Vector3 dir;
	GameControllScript gameController;
	private int lifevalue=1;
	private Vector2 kitepos;
	private bool dirRight=true;

	/// <summary>
	/// Cleared by the cut components after a cut. Landing then no longer looks up and disables the
	/// kite1 line and its collider.
	/// </summary>
	public static bool linebool=true;
	/// <summary>
	/// Cleared on level complete, so landing afterwards takes no life and does not reload the
	/// scene. Scene-changing buttons set it back to true.
	/// </summary>
	public static bool groundvalue=true;
	void Start () {
		
		
		anim = GetComponent<Animator> ();
		rb = GetComponent<Rigidbody2D> ();
		// The kite stays kinematic until the first click in DrawPhysicsLine.
		rb.isKinematic = true;
		float ypos = Input.GetAxis("Vertical");
		float ytarget = gameObject.transform.position.y;
		ytarget += ypos;
		
		pos = gameObject.transform.position;

		// At start the height is clamped to 0–8.7. Update allows a lower bound of -0.3, which is
		// what detects landing.
		pos.y = 	Mathf.Clamp(ytarget, 0.0f, 8.7f);

		gameObject.transform.position = pos;		
		
		GameObject gameControllerObject= GameObject.Find ("GameController");
		if (gameControllerObject != null) {
			gameController= gameControllerObject.GetComponent <GameControllScript>();
		}
		
		if (gameController == null) {
			Debug.Log("Cannot find 'GameController' script");
		}
		
	}
	
	void Update () {


		// kitepos is taken before this frame's clamp, so the ground test below sees the position
		// left by the previous frame's clamp.
		kitepos = transform.position;
		transform.position = kitepos;
		if(Input.anyKeyDown)
		{
			flap=true;
		}
		float ypos = Input.GetAxis("Vertical");
		float ytarget = gameObject.transform.position.y;
		ytarget += ypos;
		
		pos = gameObject.transform.position;
		
		pos.y = 	Mathf.Clamp(ytarget, -0.3f, 8.7f);
		
		gameObject.transform.position = pos;		

		// Exact float compare works because the clamp returns exactly -0.3 when the kite is pushed
		// below it; this fires on every frame spent there, but takes a life only while the kite is
		// not yet dead.
		if (kitepos.y == -0.3f) {
			// The life is taken only once, because isDead is set true right after. A completed
			// level, with groundvalue false, takes no life.
			if (groundvalue && !isDead) {
				gameController.DecreaseLife (lifevalue);
			}
			isDead = true;
			GameControllScript.current.KiteGround ();
			if (linebool) {
				GameObject Line = GameObject.Find ("kite1");
				Line.GetComponent<LineRenderer> ().enabled = false;
				GameObject lineCollider = GameObject.Find ("Collider");
				lineCollider.GetComponent<CapsuleCollider> ().enabled = false;
			}

				}
	}
	void FixedUpdate()
	{

		if (tiltbool) {
			dir.x = Input.acceleration.x;
		}
		// Z tilt is applied even before play starts. The vector is normalized only when its length
		// exceeds 1.
		dir.z =  -Input.acceleration.z;
		
		
		// clamp acceleration vector to the unit sphere
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		// x moves by tilt × speed × frame time, while z moves by the raw tilt value each step.
		transform.Translate(dir.x * speed * Time.deltaTime, 0, dir.z);
		float xpos = Input.GetAxis("Horizontal");
		float xtarget = gameObject.transform.position.x;
		xtarget += xpos;

		
		pos = gameObject.transform.position;
		
		// For example, x at 3.0 with horizontal input 1 gives 4.0, which is clamped to 3.2.
		pos.x = 	Mathf.Clamp(xtarget, -3.2f, 3.2f);
		
		gameObject.transform.position = pos;	

		
	}
	void OnCollisionEnter(Collision other)
	{	
		
		// Any collision marks the kite dead, stops tilt and lets the controller decide between
		// game over and a reload.
		isDead = true;
		tiltbool=false;
		GameControllScript.current.KiteGround ();
	}
}
