using UnityEngine;

public class whatiftriggerentered : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt ("left", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Any collider entering sets left, and any collider leaving clears it, even if another is
	/// still inside.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		PlayerPrefs.SetInt ("left", 1);
	}

	void OnTriggerExit (Collider col)
	{
		PlayerPrefs.SetInt ("left", 0);
	}
}
