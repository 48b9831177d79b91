// The host's part, as Unity would do it: builds the path menu and the road from GameObjects and the
// real scripts of src/, runs frames, and prints what the scripts wrote. Only the player's car is
// moved here, as the player would drive it.
using UnityEngine;

static class Program
{
	const float Step = 0.02f;

	static GameObject Make (string name, string tag, float x, float y, float z, GameObject parent = null)
	{
		GameObject o = new GameObject (name);
		if (tag != null)
			o.tag = tag;
		o.transform.position = new Vector3 (x, y, z);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	static BoxCollider Box (GameObject o, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame (Step);
	}

	static void Click (string what, float x, float y)
	{
		Input.ReleaseMouse (new Vector3 (x, y, 0));
		Frames (60);
		System.Console.WriteLine ("{0,-8} TotalEarning {1}, desertpath {2}, hill/desert/snow/sea/random {3}/{4}/{5}/{6}/{7}, level \"{8}\"",
			what, PlayerPrefs.GetInt ("TotalEarning"), PlayerPrefs.GetInt ("desertpath"), PlayerPrefs.GetInt ("hill"), PlayerPrefs.GetInt ("desert"),
			PlayerPrefs.GetInt ("snow"), PlayerPrefs.GetInt ("sea"), PlayerPrefs.GetInt ("random"), Application.loadedLevelName);
	}

	static void Main ()
	{
		Random.seed = 7;
		PlayerPrefs.SetInt ("TotalEarning", 1500);
		PlayerPrefs.SetInt ("volume", 1);

		System.Console.WriteLine ("Path menu");
		Make ("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera> ();
		pathselection1 menu = Make ("menu", null, 0, 0, 0).AddComponent<pathselection1> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.adio = new AudioClip ();
		string[] tags = { "hills", "desert", "snow1", "sea", "random" };
		menu.levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			menu.levels [i] = Make (tags [i], tags [i], -8 + 4 * i, 3, 0);
			Box (menu.levels [i], 3, 2, 1);
			Make ("lock", null, -8 + 4 * i, 3, -1, menu.levels [i]);
		}
		Box (Make ("Back Button", null, 0, -3, 0), 3, 1, 1);
		menu.lockDialog = Make ("lockDialog", null, 0, -6, 0);
		Box (Make ("ok", "ok", 0, -6, 0, menu.lockDialog), 2, 1, 1);
		Frames (1);
		Click ("desert", -4, 3);
		System.Console.WriteLine ("         lockDialog at y {0}", menu.lockDialog.transform.position.y);
		Click ("ok", 0, 0);
		Click ("desert", -4, 3);

		System.Console.WriteLine ("Road");
		Engine.Clear ();
		PlayerPrefs.SetInt ("Vehicle", 1);
		PlayerPrefs.SetInt ("trafficway", 1);
		GameObject car = Make ("car", "car", 95.5f, 0, 0);
		Box (car, 2, 2, 4);
		car.AddComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 40);
		car.AddComponent<whatIfCarCollisionAccur> ();
		playerCarHorn horn = car.AddComponent<playerCarHorn> ();
		horn.trucklights = Make ("trucklights", null, 95.5f, 0, 2, car);
		horn.sunstormlights = Make ("sunstormlights", null, 95.5f, 0, 2, car);
		horn.sunstorm2lights = Make ("sunstorm2lights", null, 95.5f, 0, 2, car);
		horn.sunstorm3lights = Make ("sunstorm3lights", null, 95.5f, 0, 2, car);
		car.AddComponent<rayObject> ();
		GameObject tyre = Make ("tyre", null, 94.5f, -1, 1.5f, car);
		tyre.AddComponent<rotatetyre> ();
		// The side triggers sit above the probes' line, so the probes see past them.
		Box (Make ("right trigger", null, 99.5f, 0.5f, 0, car), 4, 1, 6, true).gameObject.AddComponent<whatifrighttriggered> ();
		Box (Make ("left trigger", null, 91.5f, 0.5f, 0, car), 4, 1, 6, true).gameObject.AddComponent<whatiftriggerentered> ();

		// The road trigger lies at road level, below the horn's line.
		GameObject road = Make ("road trigger", null, 100, -1.25f, 250);
		Box (road, 60, 1, 2, true);
		pathgenerator path = road.AddComponent<pathgenerator> ();
		GameObject[,] sections = new GameObject[3, 4];
		string[] terrains = { "sea", "hill", "snow", "desert" }, sets = { "_1", "_11", "_111" };
		for (int s = 0; s < 3; s++)
			for (int t = 0; t < 4; t++)
				sections [s, t] = Make (terrains [t] + sets [s], null, 100, -2, 500 * s);
		path.sea_1 = sections [0, 0]; path.hill_1 = sections [0, 1]; path.snow_1 = sections [0, 2]; path.desert_1 = sections [0, 3];
		path.sea_11 = sections [1, 0]; path.hill_11 = sections [1, 1]; path.snow_11 = sections [1, 2]; path.desert_11 = sections [1, 3];
		path.sea_111 = sections [2, 0]; path.hill_111 = sections [2, 1]; path.snow_111 = sections [2, 2]; path.desert_111 = sections [2, 3];

		GameObject vehicle = Make ("bus", "bus", 95.5f, 0, 100);
		Box (vehicle, 2, 2, 4);
		vehicle.AddComponent<traffic_tranlation> ().carss = new GameObject[] { car, Make ("car 2", null, 0, 0, 0), Make ("car 3", null, 0, 0, 0), Make ("car 4", null, 0, 0, 0) };
		rayCast lanes = vehicle.AddComponent<rayCast> ();
		lanes.right = new GameObject[8];
		lanes.left = new GameObject[8];
		lanes.indis = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			lanes.right [i] = Make ("right light", null, 96.5f, 0, 98, vehicle);
			lanes.left [i] = Make ("left light", null, 94.5f, 0, 98, vehicle);
			lanes.indis [i] = Make ("indicator", null, 95.5f, 1, 98, vehicle);
			Make ("left arrow", null, 94.5f, 1, 98, lanes.indis [i]);
			Make ("right arrow", null, 96.5f, 1, 98, lanes.indis [i]);
		}

		GameObject oncoming = Make ("oncoming", "van", 85.605f, 0, 300);
		Box (oncoming, 2, 2, 4);
		oncoming.transform.localRotation = new Quaternion (0, 180, 0, 1f);
		oncoming.AddComponent<traffictranslationopposite> ().car = car;

		GameObject ball = Make ("ball", "ball", 96, 0, 60);
		Box (ball, 1, 1, 1, true);
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<throwball> ();

		float before = vehicle.transform.position.x, after = before;
		bool horned = false;
		for (int i = 0; i < 3000; i++) {
			float ahead = vehicle.transform.position.z - car.transform.position.z;
			PlayerPrefs.SetInt ("horn", ahead > 0 && ahead < 150 ? 1 : 0);
			Engine.Frame (Step);
			if (PlayerPrefs.GetInt ("doray") == 1)
				horned = true;
			else if (horned && after == before)
				after = vehicle.transform.position.x;
		}

		System.Console.WriteLine ("car at z {0:F1}, road trigger at z {1:F1}", car.transform.position.z, road.transform.position.z);
		for (int s = 0; s < 3; s++) {
			string shown = "";
			for (int t = 0; t < 4; t++)
				if (sections [s, t].activeSelf)
					shown += terrains [t] + " ";
			System.Console.WriteLine ("set {0,-4} at z {1,6:F1}, showing {2}", sets [s], sections [s, 0].transform.position.z, shown);
		}
		System.Console.WriteLine ("same-way vehicle x {0:F2} before the horn, {1:F2} after it", before, after);
		System.Console.WriteLine ("currentTrafficCar {0}", PlayerPrefs.GetString ("currentTrafficCar"));
		foreach (string key in new[] { "doray", "right", "left", "closecalls", "totalballs", "cashscore", "carcol", "carcollidingis" })
			System.Console.WriteLine ("{0} {1}", key, PlayerPrefs.GetInt (key));
		System.Console.WriteLine ("tyre rotation {0}", tyre.transform.localRotation);
	}
}
