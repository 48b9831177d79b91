using UnityEngine;

/// <summary>
/// Every method here is empty, so attaching this changes no behaviour.
/// </summary>
public class triggerenter : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{

	}
}
