/*
 * Keeps score and lives in the static fields of HelperClass and shows them in two text fields. It
 * is reached through the static current instance or by name lookup. The cut and kite scripts call
 * AddScore, DecreaseLife and KiteGround. KiteGround ends the game when no lives are left.
 * Otherwise it reloads the scene if the kite lands during play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameControllScript : MonoBehaviour {
	
	public static GameControllScript current;
	
	public Text scoreText;
	public Text lifeText;
	public GameObject gameOverDialog;
	private int score;
	private int life=3;
	private bool isGameOver;
	private GameObject anim;
	private bool showAD;


	void Awake()
	{
		// if the singleton hasn't been initialized yet
		if (current == null)
		{
			// The first instance becomes the shared current controller.
			current = this; //Avoid doing anything else
		}else if (current != this){
			// A later duplicate destroys its whole GameObject, so only one controller stays
			// active.
			Destroy (gameObject); //Destroy any other script savers
		}
	}
	// Use this for initialization
	void Start () {
		score = 0;
		life = 3;
		UpdateScore ();
		UpdateLife ();
		showAD = true;
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void KiteGround()
	{
		// With no lives left, the game-over dialog is started only once, guarded by isGameOver.
		// Kite animation and tilt stop on every call.
		if (HelperClass.Lifes == 0) {

			if (!isGameOver) {
				StartCoroutine (waitGameOver ());
			}
				anim=GameObject.Find("Kiteobject");
				anim.GetComponent<Animator>().enabled=false;
			KiteScript.tiltbool=false;
			isGameOver = true;
		} else if (KiteScript.groundvalue && GamePlayUI.nextstatus == true) {

			// Landing during play, before the level is complete, reloads the scene. The static cut
			// counts and the upward-force flag are reset so the reload starts fresh.
			Application.LoadLevel (Application.loadedLevel);
			KiteScript.tiltbool=false;
			
			DestroyhThread.cut=0;
			DestroyhThreadLevel2.cutting=0;
			DrawPhysicsLine.upforcebool=true;
		}

	}
	
	public void AddScore(int newScoreValue)
	{
		HelperClass.Score+= newScoreValue;
		UpdateScore ();
		
	}
	
	void UpdateScore()
	{
		scoreText.text = "Score: " + HelperClass.Score;
	}
	
	public void DecreaseLife(int lifevalue)
	{
		// The guard keeps lives from going below zero in steps of 1. For example, 1 becomes 0, and
		// a further call leaves it at 0.
		if (HelperClass.Lifes > 0) {
			HelperClass.Lifes -= lifevalue;
		}
		UpdateLife ();
	}
	
	void UpdateLife()
	{
		lifeText.text = "Life: " + HelperClass.Lifes;
	}



	IEnumerator waitGameOver()
	{
		// The dialog appears 1.5 s after game over. Then an interstitial is shown and all audio is
		// muted.
		yield return new WaitForSeconds (1.5f);
		gameOverDialog.SetActive (true);
		AdsManager.SharedObject().ShowAdmobInterstitial();
		AudioListener.volume = 0;
		if(showAD==true)
		{
			showAD=false;
		}
	}

}
