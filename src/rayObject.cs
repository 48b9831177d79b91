/*
 * While "doray" is 1, this casts unbounded rays along world +x and -x each frame. It sets "right"
 * or "left" to 1 when a tagged collider lies within 20 units, and to 0 when the first hit is
 * untagged; rayCast reads these flags to choose a free side.
 */
using UnityEngine;

public class rayObject : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("doray") == 1) {
			RaycastHit hitRight;
			if (Physics.Raycast (transform.position, Vector3.right, out hitRight)) {
				Debug.DrawLine (this.transform.position, hitRight.point);
				Debug.Log (hitRight.collider.tag);
				if (hitRight.collider.tag != "Untagged") {
					// A tagged hit beyond 20 units, or no hit at all, leaves the flag as it was.
					if (hitRight.distance <= 20) {
						PlayerPrefs.SetInt ("right", 1);
					}
				} else if (hitRight.collider.tag == "Untagged")
					PlayerPrefs.SetInt ("right", 0);
				else
					PlayerPrefs.SetInt ("right", 0);
			}

			RaycastHit hitLeft;
			if (Physics.Raycast (transform.position, Vector3.left, out hitLeft)) {
				Debug.DrawLine (this.transform.position, hitLeft.point);
				Debug.Log (hitLeft.collider.tag);
				if (hitLeft.collider.tag != "Untagged") {
					if (hitLeft.distance <= 20) {
						PlayerPrefs.SetInt ("left", 1);
					}
				} else if (hitLeft.collider.tag == "Untagged")
					PlayerPrefs.SetInt ("left", 0);
				else
					PlayerPrefs.SetInt ("left", 0);
			}

			PlayerPrefs.GetInt ("doray", 0);
		}
	}
}
