// The host's part, as Unity would do it: builds the path menu and the road from GameObjects and the
// real scripts of src/ (see Scene.cs), runs frames, and prints what the scripts wrote. Only the
// player's car is moved here, as the player would drive it.
using UnityEngine;

static class Program
{
	static void Click (string what, Vector3 at)
	{
		// 60 frames of Scene.Step are 1.2 s of game time for the click's effects to play out
		// before the prefs are read.
		Scene.Click (at, 60);
		System.Console.WriteLine ("{0,-8} TotalEarning {1}, desertpath {2}, hill/desert/snow/sea/random {3}/{4}/{5}/{6}/{7}, level \"{8}\"",
			what, PlayerPrefs.GetInt ("TotalEarning"), PlayerPrefs.GetInt ("desertpath"), PlayerPrefs.GetInt ("hill"), PlayerPrefs.GetInt ("desert"),
			PlayerPrefs.GetInt ("snow"), PlayerPrefs.GetInt ("sea"), PlayerPrefs.GetInt ("random"), Application.loadedLevelName);
	}

	static void Main ()
	{
		// A fixed seed makes every Random.Range call, and so the whole printed run, the same each
		// time.
		Random.seed = 7;
		PlayerPrefs.SetInt ("TotalEarning", 1500);
		PlayerPrefs.SetInt ("volume", 1);

		System.Console.WriteLine ("Path menu");
		pathselection1 menu = Scene.Menu ();
		// One frame runs the menu's Start before any click.
		Scene.Frames (1);
		Click ("desert", menu.levels [1].transform.position);
		System.Console.WriteLine ("         lockDialog at y {0}", menu.lockDialog.transform.position.y);
		// (0, 0) is where the ok button sits if the dialog printed above has moved up to y 0.
		Click ("ok", new Vector3 (0, 0, 0));
		Click ("desert", menu.levels [1].transform.position);

		System.Console.WriteLine ("Road");
		// This drops the menu's objects and resets the time and level name, but TotalEarning and
		// the other prefs carry over to the road.
		Engine.Clear ();
		PlayerPrefs.SetInt ("Vehicle", 1);
		PlayerPrefs.SetInt ("trafficway", 1);
		GameObject car = Scene.Car (95.5f, 0);
		car.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 40);
		// The tyre is parented to the car, so it keeps its offset and follows the car.
		GameObject tyre = Scene.Make ("tyre", null, 94.5f, -1, 1.5f, car);
		tyre.AddComponent<rotatetyre> ();
		pathgenerator road = Scene.Road (250);
		GameObject vehicle = Scene.SameWay ("bus", 95.5f, 100, car).gameObject;
		// A 180° turn about y makes a Translate along the van's own +z move it toward -z, back
		// toward the player.
		Scene.Oncoming (85.605f, 300, car).transform.localRotation = Quaternion.Euler (0, 180, 0);
		Scene.Ball (96, 60);

		// after stays equal to before until a frame with doray not 1 follows a frame with doray 1
		// and the vehicle's x has changed, so it records the first lane shift after the horn.
		float before = vehicle.transform.position.x, after = before;
		bool horned = false;
		for (int i = 0; i < 3000; i++) {
			float ahead = vehicle.transform.position.z - car.transform.position.z;
			// The horn is held only while the same-way vehicle is between 0 and 150 ahead of the
			// car in z.
			PlayerPrefs.SetInt ("horn", ahead > 0 && ahead < 150 ? 1 : 0);
			Engine.Frame (Scene.Step);
			if (PlayerPrefs.GetInt ("doray") == 1)
				horned = true;
			else if (horned && after == before)
				after = vehicle.transform.position.x;
		}

		System.Console.WriteLine ("car at z {0:F1}, road trigger at z {1:F1}", car.transform.position.z, road.transform.position.z);
		// The labels follow the order of Scene.Set's indices 0, 1 and 2.
		string[] sets = { "_1", "_11", "_111" };
		for (int s = 0; s < 3; s++) {
			string shown = "";
			GameObject[] set = Scene.Set (road, s);
			// The four entries follow Scene.Terrains, so each active one adds its terrain name.
			for (int t = 0; t < 4; t++)
				if (set [t].activeSelf)
					shown += Scene.Terrains [t] + " ";
			System.Console.WriteLine ("set {0,-4} at z {1,6:F1}, showing {2}", sets [s], set [0].transform.position.z, shown);
		}
		System.Console.WriteLine ("same-way vehicle x {0:F2} before the horn, {1:F2} after it", before, after);
		System.Console.WriteLine ("currentTrafficCar {0}", PlayerPrefs.GetString ("currentTrafficCar"));
		foreach (string key in new[] { "doray", "right", "left", "closecalls", "totalballs", "cashscore", "carcol", "carcollidingis" })
			System.Console.WriteLine ("{0} {1}", key, PlayerPrefs.GetInt (key));
		System.Console.WriteLine ("tyre rotation {0}", tyre.transform.localRotation);
	}
}
