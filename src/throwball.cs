/*
 * Pushes the object down once at Start and destroys it after 6 seconds. If it touches the object
 * tagged "car" first, it adds 1 to "totalballs" and 100 to "cashscore" and is destroyed.
 */
using UnityEngine;
using System.Collections;

public class throwball : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		rigidbody.AddForce (Vector3.down * 300 * Time.deltaTime);
		StartCoroutine ("pauseit");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	void OnTriggerEnter (Collider other)
	{
		if (other.collider.tag == "car") {
			PlayerPrefs.SetInt ("totalballs", PlayerPrefs.GetInt ("totalballs") + 1);
			PlayerPrefs.SetInt ("cashscore", PlayerPrefs.GetInt ("cashscore") + 100);
			Destroy (gameObject);
		}
	}

	IEnumerator pauseit ()
	{
		yield return new WaitForSeconds (6);
		Destroy (gameObject);
		StopCoroutine ("pauseit");
	}
}
