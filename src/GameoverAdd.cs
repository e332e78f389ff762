using UnityEngine;

/// <summary>
/// Has no behaviour; it only attaches to objects.
/// </summary>
public class GameoverAdd : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
