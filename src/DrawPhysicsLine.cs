/*
 * Builds the kite string as a two-point LineRenderer from rollobject to target, under a new object
 * named linename. A capsule collider is attached after one second. For "kite1", it also adds the
 * cut-detection component that matches the current scene. Each physics step moves the line's end
 * to the target. Once the start-up timer runs out, Update keeps stretching the capsule along the
 * line. A mouse click or tap on this object releases the kite body and pushes it upward.
 */
using UnityEngine;
using System.Collections;

public class DrawPhysicsLine : MonoBehaviour
{
	private LineRenderer line;
	private Vector3 linePoint;
	private Vector3 startPos;
	private Vector3 endPos;
	public Transform rollobject;
	public Transform target;
	private CapsuleCollider capsule;
	public Material material;
	public string linename;
	private GameObject lineCollider;
	private float timer;
	private Rigidbody2D rb;
	private float upForce=50f;
	private GameObject anim;
	private bool flap;
	/// <summary>
	/// Static and shared. The cut components clear it when the line is lost. GameControllScript and
	/// GamePlayUI set it back to true on a reload or restart.
	/// </summary>
	public static bool upforcebool=true;

	void Start()
	{
		// 1.2 s is longer than the 1 s wait before the capsule is created, so Update never touches
		// capsule while it is still null.
		timer = 1.2f;
		if (line) {
			line=null;
		}

		if(line==null)
		{
		createLine();
		linePoint = rollobject.position;
		line.SetPosition(0, linePoint);
		startPos=linePoint;
		lineCollider= new GameObject("Collider");
		lineCollider.transform.parent=line.transform;

		StartCoroutine(wait());

		if(linename=="kite1")
		{


			// Looks up the object named "kite1", which createLine has just created when linename
			// is "kite1".
			GameObject kitobj=GameObject.Find("kite1");
			if(Application.loadedLevelName=="KiteFlying")
			{
			kitobj.AddComponent<DestroyhThread>();
			}
			else if(Application.loadedLevelName=="KiteFlying 1")
			{
				DestroyhThreadLevel2.waitTime=0.3f;
				kitobj.AddComponent<DestroyhThreadLevel2>();
			}
			else if(Application.loadedLevelName=="KiteFlying 2")
			{
				DestroyhThreadLevel2.waitTime=0.1f;
				kitobj.AddComponent<DestroyhThreadLevel2>();
			}
			// The Rigidbody added in createLine is made kinematic, so physics does not move the
			// line.
			kitobj.GetComponent<Rigidbody>().isKinematic=true;
		}
			
		}

		rb = GameObject.Find ("Kiteobject").GetComponent<Rigidbody2D> ();

	}

	void Update()

		
	{
		timer-=Time.deltaTime;
		if (timer < 0) {
			// The capsule sits at the midpoint of the string and spans its length. For example,
			// with rollobject at (0,0,0) and target at (0,4,0), it is placed at (0,2,0) with
			// height 4. LookAt turns its Z axis, the capsule direction, along the line.
			capsule.transform.position = rollobject.position + (target.position - rollobject.position) / 2f;
			capsule.transform.LookAt (rollobject.position);
			capsule.height = (target.position - rollobject.position).magnitude;
		}
		if (Input.anyKeyDown)
		{
			flap=true;
		}
	}

	
	void FixedUpdate()
	{
		if (line) {
		
		// Only point 1 follows the target. Point 0 keeps the rollobject position set in Start.
		linePoint = target.position; 
		
		line.SetPosition(1, linePoint);
		endPos = linePoint;
		}
		if(!KiteScript.tiltbool)
		{
			linePoint.x=0;
		}
	}


	void createLine()
	{
		GameObject go=new GameObject(linename);
		line = go.AddComponent < LineRenderer > ();
		line.material = material;
		line.SetVertexCount(2);
		line.SetWidth(0.02f, 0.02f);
		line.useWorldSpace = true;
		go.AddComponent<Rigidbody>();

	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (1.0f);
		// direction 2 makes the capsule's long axis its local Z, matching the LookAt in Update.
		capsule = lineCollider.AddComponent<CapsuleCollider>();
		capsule.radius=0.04f;
		capsule.direction=2;
		capsule.transform.parent=line.transform;
	}

	void OnMouseDown()
	{
		// flap is set by any key press in Update, so the kite animation starts only after such a
		// press.
		if (flap) {
			anim = GameObject.Find ("Kiteobject");
			anim.GetComponent<Animator> ().enabled = true;
		}

		// The first click releases the kite from kinematic mode, marks play as started and enables
		// accelerometer tilt.
		rb.isKinematic = false;
		GamePlayUI.nextstatus = true;
		KiteScript.tiltbool = true;
		if (upforcebool) {
			rb.AddForce (new Vector2 (0, upForce));
		}
	}


}
