using UnityEngine;

public class InappPurchases : MonoBehaviour
{
	public UnityEngine.UI.Text dollars;
	/// <summary>
	/// Placeholder string; purchase methods below have no body.
	/// </summary>
	public string publicKey = "//DEVELOPER_PUBLIC_KEY//"; //This is the publicKey from the Google Play Developer Console
	
	// Use this for initialization
	void Start ()
	{
		

	}
	
	void OnEnable ()
	{

	}
	
	void OnDisable()
	{
	}
	
	public void Buy (string sku)
	{


	}
	
	void verify()
	{
	}
	
	void verification (string data, string signature)
	{
		verify ();
	}

}
