using UnityEngine;

/// <summary>
/// Statics survive scene loads; Start resets them whenever an instance starts.
/// </summary>
public class HelperClass : MonoBehaviour {

	public static int Lifes;
	public static int Score;

	// Use this for initialization
	void Start () {
		Lifes = 3;
		Score = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
