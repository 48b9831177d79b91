using UnityEngine;

public class whatifrighttriggered : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt ("right", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Any collider entering sets right, and any collider leaving clears it, even if another is
	/// still inside.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		PlayerPrefs.SetInt ("right", 1);
	}

	void OnTriggerExit (Collider col)
	{
		PlayerPrefs.SetInt ("right", 0);
	}
}
