/*
 * Moves a traffic vehicle one lane sideways once the horn ray has picked out its tag. Update
 * matches this object's tag against "currentTrafficCar", maps it to an index 0-7 into the three
 * parallel arrays, and reads the lane from x plus the "left", "right" and "trafficway" flags to
 * start one of six coroutines. Each coroutine steps 0.05 per frame until the next lane is passed,
 * then clears "doray" and hides the indicator. Update also counts frames spent level with the
 * player as close calls.
 */
using UnityEngine;
using System.Collections;

public class rayCast : MonoBehaviour
{
	/// <summary>
	/// This is the slot in right, left and indis for the matched vehicle type. It stays -1 until a
	/// listed tag matches, and otherwise keeps its last value.
	/// </summary>
	private int index = -1;

	public GameObject[] right;
	public GameObject[] left;
	public GameObject[] indis;


	// Use this for initialization
	void Start ()
	{
		// Both counters restart at zero on Start. All three arrays need at least eight entries,
		// because the loops index 0-7.
		PlayerPrefs.SetInt ("counting", 0);
		for (int i = 0; i < 8; i++) {
			right [i].SetActive (false);
			left [i].SetActive (false);
		}
		PlayerPrefs.SetInt ("closecalls", 0);
		for (int i = 0; i < 8; i++) {
			indis [i].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A close call is counted for every frame this object is within 1 unit in z and 10 in x of
		// the object tagged "car". For example, a pass lasting 5 frames adds 5, and "closecalls"
		// mirrors the running count.
		if (transform.position.z - GameObject.FindGameObjectWithTag ("car").transform.position.z < 1) {
			if (transform.position.z - GameObject.FindGameObjectWithTag ("car").transform.position.z > -1) {
				if (transform.position.x - GameObject.FindGameObjectWithTag ("car").transform.position.x > -10) {
					if (transform.position.x - GameObject.FindGameObjectWithTag ("car").transform.position.x < 10) {
						PlayerPrefs.SetInt ("counting", PlayerPrefs.GetInt ("counting") + 1);
						PlayerPrefs.SetInt ("closecalls", PlayerPrefs.GetInt ("counting"));
					}
				}
			}
		}



		// Matching is by tag, so every object carrying the stored tag reacts, not only the one the
		// ray hit.
		if (gameObject.collider.tag == PlayerPrefs.GetString ("currentTrafficCar")) {
			if (gameObject.collider.tag == "bus") {
				index = 0;
			} else if (gameObject.collider.tag == "opentruck") {
				index = 1;
			} else if (gameObject.collider.tag == "lexis") {
				index = 2;
			} else if (gameObject.collider.tag == "lingo") {
				index = 3;
			} else if (gameObject.collider.tag == "newsvan") {
				index = 4;
			} else if (gameObject.collider.tag == "garbagetruck") {
				index = 5;
			} else if (gameObject.collider.tag == "oiltruck") {
				index = 6;
			} else if (gameObject.collider.tag == "van") {
				index = 7;
			}
			// Only the matched type's right and left objects stay shown; the other seven are
			// hidden.
			right [index].SetActive (true);
			left [index].SetActive (true);
			for (int i=0; i<8; i++) {
				if (i != index) {
					right [i].SetActive (false);
					left [i].SetActive (false);
				}
			}
			// The lane is read from x. Each threshold is 1 above a spawn x used by
			// traffictranslationopposite, so x = 96.0 falls in the second band. Indicator child 1
			// is shown for moves toward larger x and child 0 for smaller x.
			float position_x = gameObject.transform.position.x;
			if (position_x <= 86.605f) {
				// The first band moves only toward larger x, and only when "trafficway" is 1 and
				// "right" is 0.
				if (PlayerPrefs.GetInt ("trafficway") == 1 && PlayerPrefs.GetInt ("right") == 0) {
					indis [index].SetActive (true);
					indis [index].transform.GetChild (1).gameObject.SetActive (true);
					indis [index].transform.GetChild (0).gameObject.SetActive (false);
					StartCoroutine ("delayMovementfirst");
				}
			} else if (position_x <= 97.617f) {
				// Here a move toward smaller x is tried first. A move toward larger x is tried
				// only when "left" is not 0, and both need "trafficway" to be 1.
				if (PlayerPrefs.GetInt ("trafficway") == 1) {
					if (PlayerPrefs.GetInt ("left") == 0) {
						indis [index].SetActive (true);
						indis [index].transform.GetChild (1).gameObject.SetActive (false);
						indis [index].transform.GetChild (0).gameObject.SetActive (true);
						StartCoroutine ("delayMovementleftpos");
					} else if (PlayerPrefs.GetInt ("right") == 0) {
						indis [index].SetActive (true);
						indis [index].transform.GetChild (1).gameObject.SetActive (true);
						indis [index].transform.GetChild (0).gameObject.SetActive (false);
						StartCoroutine ("delayMovementrightpos");
					}
				}
			} else if (position_x <= 108.79f) {
				// In this band, moving toward larger x needs only "right" to be 0. Moving toward
				// smaller x also needs "trafficway" to be 1.
				if (PlayerPrefs.GetInt ("right") == 0) {
					indis [index].SetActive (true);
					indis [index].transform.GetChild (1).gameObject.SetActive (true);
					indis [index].transform.GetChild (0).gameObject.SetActive (false);
					StartCoroutine ("delayMovementright");
				} else if (PlayerPrefs.GetInt ("left") == 0 && PlayerPrefs.GetInt ("trafficway") == 1) {
					indis [index].SetActive (true);
					indis [index].transform.GetChild (1).gameObject.SetActive (false);
					indis [index].transform.GetChild (0).gameObject.SetActive (true);
					StartCoroutine ("delayMovementleft");
				}
			} else if (position_x <= 120.37f) {
				// The last band only moves toward smaller x.
				if (PlayerPrefs.GetInt ("left") == 0) {
					indis [index].SetActive (true);
					indis [index].transform.GetChild (1).gameObject.SetActive (false);
					indis [index].transform.GetChild (0).gameObject.SetActive (true);
					StartCoroutine ("delayMovementlast");
				}
			}
		}
	}

	IEnumerator delayMovementfirst ()
	{
		// Set before the first wait, so that the next frame's Update does not start this move again.
		PlayerPrefs.SetString ("currentTrafficCar", "lol");
		// Yielding a plain number resumes on the next frame, so the move advances 0.05 per frame.
		// Going from 85.605 past 96.617 takes about 221 steps.
		yield return Time.deltaTime + 0.1;
		right [index].SetActive (false);
		left [index].SetActive (false);
		transform.Translate (0.05f, 0, 0);
		if (gameObject.transform.position.x <= 96.617f) {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			// Each step starts a fresh run of this coroutine, which repeats until x passes 96.617.
			StartCoroutine ("delayMovementfirst");
		} else {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			// Clearing "doray" stops rayObject's side rays once the move ends.
			PlayerPrefs.SetInt ("doray", 0);
			indis [index].SetActive (false);
			StopCoroutine ("delayMovementfirst");
		}
	}

	/// <summary>
	/// This uses the same per-frame stepping, by -0.05 on the object's own x, until world x drops
	/// below 107.79.
	/// </summary>
	IEnumerator delayMovementlast ()
	{
		PlayerPrefs.SetString ("currentTrafficCar", "lol");
		yield return Time.deltaTime + 0.1;
		right [index].SetActive (false);
		left [index].SetActive (false);
		transform.Translate (-0.05f, 0, 0);
		if (gameObject.transform.position.x >= 107.790f) {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			StartCoroutine ("delayMovementlast");
		} else {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			PlayerPrefs.SetInt ("doray", 0);
			indis [index].SetActive (false);
			StopCoroutine ("delayMovementlast");
		}
	}



	/// <summary>
	/// Steps +0.05 per frame until world x exceeds 119.37.
	/// </summary>
	IEnumerator delayMovementright ()
	{
		PlayerPrefs.SetString ("currentTrafficCar", "lol");
		yield return Time.deltaTime + 0.1;
		right [index].SetActive (false);
		left [index].SetActive (false);
		transform.Translate (0.05f, 0, 0);
		if (gameObject.transform.position.x <= 119.370f) {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			StartCoroutine ("delayMovementright");
		} else {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			PlayerPrefs.SetInt ("doray", 0);
			indis [index].SetActive (false);
			StopCoroutine ("delayMovementright");
		}
	}

	/// <summary>
	/// Steps -0.05 per frame until world x drops below 96.617.
	/// </summary>
	IEnumerator delayMovementleft ()
	{
		PlayerPrefs.SetString ("currentTrafficCar", "lol");
		yield return Time.deltaTime + 0.1;
		right [index].SetActive (false);
		left [index].SetActive (false);
		transform.Translate (-0.05f, 0, 0);
		if (gameObject.transform.position.x >= 96.617f) {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			StartCoroutine ("delayMovementleft");
		} else {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			PlayerPrefs.SetInt ("doray", 0);
			indis [index].SetActive (false);
			StopCoroutine ("delayMovementleft");
		}
	}

	/// <summary>
	/// Steps +0.05 per frame until world x exceeds 107.79.
	/// </summary>
	IEnumerator delayMovementrightpos ()
	{
		PlayerPrefs.SetString ("currentTrafficCar", "lol");
		yield return Time.deltaTime + 0.1;
		right [index].SetActive (false);
		left [index].SetActive (false);
		transform.Translate (0.05f, 0, 0);
		if (gameObject.transform.position.x <= 107.790f) {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			StartCoroutine ("delayMovementrightpos");
		} else {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			PlayerPrefs.SetInt ("doray", 0);
			indis [index].SetActive (false);
			StopCoroutine ("delayMovementrightpos");
		}
	}

	/// <summary>
	/// Steps -0.05 per frame until world x drops below 85.605.
	/// </summary>
	IEnumerator delayMovementleftpos ()
	{
		PlayerPrefs.SetString ("currentTrafficCar", "lol");
		yield return Time.deltaTime + 0.1;
		right [index].SetActive (false);
		left [index].SetActive (false);
		transform.Translate (-0.05f, 0, 0);
		if (gameObject.transform.position.x >= 85.605f) {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			StartCoroutine ("delayMovementleftpos");
		} else {
			PlayerPrefs.SetString ("currentTrafficCar", "lol");
			PlayerPrefs.SetInt ("doray", 0);
			indis [index].SetActive (false);
			StopCoroutine ("delayMovementleftpos");
		}
	}
}
