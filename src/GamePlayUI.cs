/*
 * Handles the in-game buttons and the level-complete message. Each handler that changes the scene
 * resets the static cut counts and kite flags, so the next scene starts clean. Each one also sets
 * Time.timeScale back to 1, because Pause may have left it at 0 and the value survives scene
 * loads. Lives and score are reset only by Restart and RestartGame.
 */
using UnityEngine;
using System.Collections;

public class GamePlayUI : MonoBehaviour {
	public GameObject levelCompletePanel;

	public GameObject PlayCanvas;
	public  GameObject pause;
	public GameObject play;

	private bool showAd;
	/// <summary>
	/// Set true by DrawPhysicsLine on the first click. KiteGround reloads the scene on landing only
	/// while this is true.
	/// </summary>
	public static bool nextstatus=false;
	// Use this for initialization
	void Start () {
		showAd=true;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Reached by SendMessage on the "Canvas" object, from the cut components when the level's cut
	/// target is met.
	/// </summary>
	public void LevelComplete()
	{

		StartCoroutine(WaitDialog());

	}

	public void Restart()
	{
		DestroyhThread.cut = 0;
		DestroyhThreadLevel2.cutting = 0;
		HelperClass.Lifes = 3;
		HelperClass.Score = 0;
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
		AudioListener.volume = 1;
		// groundvalue is restored because the level-complete path sets it false.
		KiteScript.groundvalue = true;
	}
	
	public void MianMenu()
	
	{
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().ShowAdmobInterstitial();
		
		DestroyhThread.cut = 0;
		DestroyhThreadLevel2.cutting = 0;
		KiteScript.tiltbool=false;
		Time.timeScale = 1f;
		Application.LoadLevel (0);
		KiteScript.groundvalue = true;
	}
	public void NextLevel()
	{
		DestroyhThread.cut = 0;
		DestroyhThreadLevel2.cutting = 0;
		KiteScript.groundvalue = true;
		nextstatus=false; 
		KiteScript.tiltbool=false;
		// Scene order: "KiteFlying" goes to build index 2 and "KiteFlying 1" goes to index 3. In
		// any other scene nothing is loaded, but the flags above are still reset.
		if (Application.loadedLevelName == "KiteFlying") {
			AdsManager.SharedObject().ShowAdmobInterstitial();
			Time.timeScale = 1f;
			Application.LoadLevel (2);
			
		} else if (Application.loadedLevelName == "KiteFlying 1") {
			AdsManager.SharedObject().ShowAdmobInterstitial();
			Time.timeScale = 1f;
			Application.LoadLevel (3);
		} 

		AudioListener.volume = 1;
		
	}

	public void Play(){
		KiteScript.tiltbool=false;
		Time.timeScale = 1f;
		Application.LoadLevel(1);
		AudioListener.volume=1;
	}

	IEnumerator WaitDialog() {
		yield return new WaitForSeconds(2);
		levelCompletePanel.SetActive(true);
	
	
		AdsManager.SharedObject().ShowAdmobInterstitial();
		AudioListener.volume = 0;
	
	
	
	}
	public void Pause()
	{
		// Toggles pause. From paused it resumes time, sound and the pause button. Otherwise it
		// shows an interstitial, freezes time, mutes audio and shows the play button.
		if(Time.timeScale==0f)
		{
			Time.timeScale=1f;
			pause.SetActive(true);
			play.SetActive(false);
			AudioListener.volume = 1;

		}else
		{
			AdsManager.SharedObject().ShowAdmobInterstitial();
			Time.timeScale=0f;
			play.SetActive(true);
			pause.SetActive(false);
			AudioListener.volume=0;
			
		}
	}

	public void RestartGame()
	{
		DestroyhThread.cut = 0;
		DestroyhThreadLevel2.cutting = 0;
		KiteScript.groundvalue = true;
		nextstatus=false; 
		DrawPhysicsLine.upforcebool=true;
		HelperClass.Lifes = 3;
		HelperClass.Score = 0;
		AudioListener.volume = 1;
		Time.timeScale = 1f;
		// Unlike Restart, this always loads build index 1 rather than reloading the current scene.
		Application.LoadLevel (1);
	}

	public void Quit_Game()
	{
		Application.Quit ();
	}
	public void QuitGame()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		
		// Quitting waits 3 s after the interstitial is requested.
		Invoke ("Quit_Game", 3.0f);
	}
}
