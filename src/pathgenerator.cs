/*
 * Builds an endless road from three slots: the objects sharing a suffix (1, 11, 111) across the
 * four themes, each slot holding one object per theme. Start hides all twelve objects and shows
 * one theme's three, chosen by the PlayerPrefs flags that pathselection1 writes. Each time the
 * car-tagged collider enters this trigger, the trigger moves 250 ahead. The first slot whose sea
 * object is more than 500 behind the car then moves 1500 forward for all four themes. In random
 * mode, random_path_activate first re-themes that same slot, because it tests the same positions
 * before anything has moved.
 */
using UnityEngine;

public class pathgenerator : MonoBehaviour 
{
	/// <summary>
	/// Objects with the same suffix form one slot and are always moved together, so the sea
	/// object's position stands for the whole slot.
	/// </summary>
	public GameObject desert_1;
	public GameObject desert_11;
	public GameObject desert_111;
	public GameObject snow_1;
	public GameObject snow_11;
	public GameObject snow_111;
	public GameObject hill_1;
	public GameObject hill_11;
	public GameObject hill_111;
	public GameObject sea_1;
	public GameObject sea_11;
	public GameObject sea_111;

	void Start () 
	{
		// Everything starts hidden, so if no theme flag equals 1 (unset keys read as 0), no road
		// piece is shown.
		sea_1.SetActive (false);
		sea_11.SetActive (false);
		sea_111.SetActive (false);
		hill_1.SetActive (false);
		hill_11.SetActive (false);
		hill_111.SetActive (false);
		snow_1.SetActive (false);
		snow_11.SetActive (false);
		snow_111.SetActive (false);
		desert_1.SetActive (false);
		desert_11.SetActive (false);
		desert_111.SetActive (false);

		// The flags are tested in this order, so if two are 1 the earlier one wins, for example
		// sea over desert.
		if (PlayerPrefs.GetInt ("sea") == 1) 
		{
			sea_1.SetActive (true);
			sea_11.SetActive (true);
			sea_111.SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("hill") == 1) 
		{
			hill_1.SetActive (true);
			hill_11.SetActive (true);
			hill_111.SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("snow") == 1) 
		{
			snow_1.SetActive (true);
			snow_11.SetActive (true);
			snow_111.SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("desert") == 1) 
		{
			desert_1.SetActive (true);
			desert_11.SetActive (true);
			desert_111.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("random") == 1) 
		{
			// Random.Range with int arguments excludes the maximum, so index is 1 to 4. The number
			// is stored as currentActivePath for random_path_activate to compare against.
			int index = Random.Range(1,5);
			if (index == 1) 
			{
				PlayerPrefs.SetInt ("currentActivePath", 1);
				sea_1.SetActive (true);
				sea_11.SetActive (true);
				sea_111.SetActive (true);
			} 
			else if (index == 2) 
			{
				PlayerPrefs.SetInt ("currentActivePath", 2);
				hill_1.SetActive (true);
				hill_11.SetActive (true);
				hill_111.SetActive (true);
			} 
			else if (index == 3) 
			{
				PlayerPrefs.SetInt ("currentActivePath", 3);
				snow_1.SetActive (true);
				snow_11.SetActive (true);
				snow_111.SetActive (true);
			} 
			else if (index == 4) 
			{
				PlayerPrefs.SetInt ("currentActivePath", 4);
				desert_1.SetActive (true);
				desert_11.SetActive (true);
				desert_111.SetActive (true);
			}
		}


	}

	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.collider.tag == "car")
		{
			// Translate works in the object's own axes by default, so the trigger steps 250 along
			// its local z, ready for the car's next crossing.
			transform.Translate (0, 0, 250);

			if (PlayerPrefs.GetInt ("random") == 1) 
			{
				// This runs before the recycling below and picks its slot with the same
				// conditions, so the slot it re-themes is the one moved next.
				random_path_activate ();
			} 

			// The sea object is more than 500 behind the car when, for example, the car is at z
			// 1200 and sea_1 at 600: 600 is less than 700, so slot 1 jumps 1500 ahead. Only the
			// first matching slot moves per trigger.
			if(sea_1.transform.position.z < GameObject.FindGameObjectWithTag("car").transform.position.z - 500)
			{
				sea_1.transform.Translate (0, 0, 1500);
				hill_1.transform.Translate (0, 0, 1500);
				snow_1.transform.Translate (0, 0, 1500);
				desert_1.transform.Translate (0, 0, 1500);
			}
			else if(sea_11.transform.position.z < GameObject.FindGameObjectWithTag("car").transform.position.z - 500)
			{
				sea_11.transform.Translate (0, 0, 1500);
				hill_11.transform.Translate (0, 0, 1500);
				snow_11.transform.Translate (0, 0, 1500);
				desert_11.transform.Translate (0, 0, 1500);
			}
			else if(sea_111.transform.position.z < GameObject.FindGameObjectWithTag("car").transform.position.z - 500)
			{
				sea_111.transform.Translate (0, 0, 1500);
				hill_111.transform.Translate (0, 0, 1500);
				snow_111.transform.Translate (0, 0, 1500);
				desert_111.transform.Translate (0, 0, 1500);
			}
		}
	}

	/// <summary>
	/// Draws a theme from 1 to 4 and, unless it equals the stored currentActivePath, shows only
	/// that theme in the first slot that is more than 500 behind the car. currentActivePath is not
	/// updated here, so every draw is compared with the value from Start.
	/// </summary>
	void random_path_activate()
	{
		int index = Random.Range (1,5);
		if (index != PlayerPrefs.GetInt ("currentActivePath")) 
		{
			if (sea_1.transform.position.z < GameObject.FindGameObjectWithTag ("car").transform.position.z - 500) {
				sea_1.SetActive (false);
				hill_1.SetActive (false);
				snow_1.SetActive (false);
				desert_1.SetActive (false);

				// The mapping 1 sea, 2 hill, 3 snow, 4 desert matches the one in Start.
				if (index == 1) 
				{
					sea_1.SetActive (true);
				} 
				else if (index == 2) 
				{
					hill_1.SetActive (true);
				} 
				else if (index == 3) 
				{
					snow_1.SetActive (true);
				} 
				else if (index == 4) 
				{
					desert_1.SetActive (true);
				}
			} else if (sea_11.transform.position.z < GameObject.FindGameObjectWithTag ("car").transform.position.z - 500) {
				sea_11.SetActive (false);
				hill_11.SetActive (false);
				snow_11.SetActive (false);
				desert_11.SetActive (false);

				if (index == 1) 
				{
					sea_11.SetActive (true);
				} 
				else if (index == 2) 
				{
					hill_11.SetActive (true);
				} 
				else if (index == 3) 
				{
					snow_11.SetActive (true);
				} 
				else if (index == 4) 
				{
					desert_11.SetActive (true);
				}
			} else if (sea_111.transform.position.z < GameObject.FindGameObjectWithTag ("car").transform.position.z - 500) {
				sea_111.SetActive (false);
				hill_111.SetActive (false);
				snow_111.SetActive (false);
				desert_111.SetActive (false);

				if (index == 1) 
				{
					sea_111.SetActive (true);
				} 
				else if (index == 2) 
				{
					hill_111.SetActive (true);
				} 
				else if (index == 3) 
				{
					snow_111.SetActive (true);
				} 
				else if (index == 4) 
				{
					desert_111.SetActive (true);
				}
			} 
		}
	}



}
