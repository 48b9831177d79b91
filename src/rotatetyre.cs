using UnityEngine;

public class rotatetyre : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spins 700 degrees per second about x, independent of frame rate.
		transform.Rotate (700 * Time.deltaTime, 0, 0);
	}
}
