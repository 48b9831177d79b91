/*
 * While the shared PlayerPrefs key "horn" is 1, this casts a ray along world +z each frame, shows
 * the truck lights on any hit, and on a tagged hit stores that tag in "currentTrafficCar" and sets
 * "doray" to 1 for rayObject and rayCast to act on. When "horn" is 0 the lights are hidden.
 */
using UnityEngine;
using System.Collections;

public class playerCarHorn : MonoBehaviour
{

	public GameObject trucklights;
	public GameObject sunstorm3lights;
	public GameObject sunstorm2lights;

	public GameObject sunstormlights;

	// Use this for initialization
	void Start ()
	{
		// The lights start hidden until the horn is used.
		trucklights.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("horn") == 1) {
			RaycastHit hit;
			if (Physics.Raycast (transform.position, Vector3.forward, out hit, 150f)) {
				trucklights.SetActive (true);
				Debug.DrawLine (this.transform.position, hit.point);
				if (hit.collider.tag != "Untagged") {
					if (hit.distance < 350) {
						PlayerPrefs.SetString ("currentTrafficCar", hit.collider.tag);
						PlayerPrefs.SetInt ("doray", 1);
					}
				} 
			}
		} else if (PlayerPrefs.GetInt ("horn") == 0) {
			trucklights.SetActive (false);
		}
	}

	IEnumerator wait_inactive ()
	{
		yield return new WaitForSeconds (0.1f);
		StopCoroutine ("wait_inactive");
	}
}
