using UnityEngine;

public class whatIfCarCollisionAccur : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Sets carcollidingis on any collision, whatever was hit. Nothing here resets it.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		PlayerPrefs.SetInt ("carcollidingis", 1);

	}
}
