/*
 * Main-menu buttons. Play shows an interstitial and loads build index 1. Exit quits. Two handlers
 * open and close an info dialog. Parent stores the kite most recently cut, sent by the cut
 * components.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{

	public Text label;
	private GameObject obj;
	public GameObject infoDialog;



	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame

	void Update ()
	{
	}

	public void Play()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		Application.LoadLevel (1);
		AudioListener.volume = 1;
	
	}
	
	public void ExitMethod()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		Application.Quit ();
	}

	/// <summary>
	/// Reached by SendMessage from the cut components. The kite is only stored here.
	/// </summary>
	public void Parent(GameObject go)
	{
		obj = go;
	}

	public void InfoDialog()
	{
		infoDialog.SetActive (true);
	}

	public void CloseDialog()
	{
		infoDialog.SetActive (false);
	}
}
