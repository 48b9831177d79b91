/*
 * Recycles traffic that may face either way. Once a vehicle is more than 30 units behind the
 * object tagged "car", it jumps 500-799 ahead onto one of four lane x values. It is turned 180
 * degrees in the two lower-x lanes and left unrotated in the other two.
 */
using UnityEngine;

public class traffictranslationopposite : MonoBehaviour
{
	public GameObject car;
	private float selectedLocation_X;

	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt ("carcol", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Random.Range with ints excludes the upper bound, so randomselect is 1-4.
		if (transform.position.z < GameObject.FindGameObjectWithTag ("car").transform.position.z - 30) {
			int randomselect = Random.Range (1, 5);
			if (randomselect == 1) {
				selectedLocation_X = 85.605f;
				transform.localRotation = Quaternion.Euler (0, 180, 0);
			} else if (randomselect == 2) {
				selectedLocation_X = 96.617f;
				transform.localRotation = Quaternion.Euler (0, 180, 0);
			} else if (randomselect == 3) {
				selectedLocation_X = 107.790f;
				transform.localRotation = Quaternion.identity;
			} else if (randomselect == 4) {
				selectedLocation_X = 119.370f;
				transform.localRotation = Quaternion.identity;
			}
			transform.position = new Vector3 (selectedLocation_X, transform.position.y, GameObject.FindGameObjectWithTag ("car").transform.position.z + Random.Range (500, 800));
		}
		// While less than 250 ahead, a vehicle moves along its own z at a speed set by x band: 0.3
		// up to 77, 0.6 up to 97.617, 0.9 up to 108.79, and 1 up to 128. For example, the lane at
		// 107.79 gets 0.9, and beyond 128 nothing moves.
		if (transform.position.z < GameObject.FindGameObjectWithTag ("car").transform.position.z + 250) {
			if (transform.position.x <= 77f) {
				transform.Translate (0, 0, 0.3f);
			} else if (transform.position.x <= 97.617f) {
				transform.Translate (0, 0, 0.6f);
			} else if (transform.position.x <= 108.790f) {
				transform.Translate (0, 0, 0.9f);
			} else if (transform.position.x <= 128f) {
				transform.Translate (0, 0, 1f);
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
