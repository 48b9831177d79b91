/*
 * Recycles a same-direction traffic vehicle around the player. Start picks the player vehicle from
 * carss by "Vehicle" (1-4). Each frame while "counterflag" is 0, a vehicle more than 30 units
 * behind is moved ahead onto one of four lane x values, and one in a lane band advances along its
 * own z.
 */
using UnityEngine;

public class traffic_tranlation : MonoBehaviour
{

	public GameObject[] carss;
	private float selectedLocation_X;

	GameObject car;

	// Use this for initialization
	void Start ()
	{
		// Clears the flag that OnCollisionEnter sets.
		PlayerPrefs.SetInt ("carcol", 0);
		// "Vehicle" values outside 1-4 leave car unassigned.
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			car = carss [0];	
		} else if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			car = carss [1];
		} else if (PlayerPrefs.GetInt ("Vehicle") == 3) {
			car = carss [2];
		} else if (PlayerPrefs.GetInt ("Vehicle") == 4) {
			car = carss [3];
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (PlayerPrefs.GetInt ("counterflag") == 0) {
			if (transform.position.z < car.transform.position.z - 30) {
				// Random.Range with ints excludes the upper bound, so randomselect is 1-4 and the
				// new z lies 400-799 ahead of the object tagged "car".
				int randomselect = Random.Range (1, 5);
				if (randomselect == 1) {
					selectedLocation_X = 83f;
				} else if (randomselect == 2) {
					selectedLocation_X = 95.5f;
				} else if (randomselect == 3) {
					selectedLocation_X = 109f;
				} else if (randomselect == 4) {
					selectedLocation_X = 122f;
				}
				transform.position = new Vector3 (selectedLocation_X, transform.position.y, GameObject.FindGameObjectWithTag ("car").transform.position.z + Random.Range (400, 800));
			}
			// Only vehicles less than 250 ahead advance, at 0.6 per frame, and only when x is at
			// most 84 or within 1 of 95.5, 109 or 122. For example, x = 100 gets no movement.
			if (transform.position.z < car.transform.position.z + 250) {
				if (transform.position.x <= 84) {
					transform.Translate (0, 0, 0.6f);
				} else if (transform.position.x <= 96.5f && transform.position.x >= 94.5f) {
					transform.Translate (0, 0, 0.6f);
				} else if (transform.position.x <= 110 && transform.position.x >= 108) {
					transform.Translate (0, 0, 0.6f);
				} else if (transform.position.x <= 123 && transform.position.x >= 121) {
					transform.Translate (0, 0, 0.6f);
				}
			}
		}
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.collider.tag == "car") {
			PlayerPrefs.SetInt ("carcol", 1);
		}
	}
}
