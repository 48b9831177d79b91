// The host's scene building, shared by the example and the tests: GameObjects with the real scripts
// of src/ and box colliders, wired as the scenes wire them, and frames run with the stand-in.
using UnityEngine;

public static class Scene
{
	public const float Step = 0.02f;
	public static readonly string[] Terrains = { "sea", "hill", "snow", "desert" };

	public static GameObject Make (string name, string tag, float x, float y, float z, GameObject parent = null)
	{
		GameObject o = new GameObject (name);
		if (tag != null)
			o.tag = tag;
		o.transform.position = new Vector3 (x, y, z);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	public static GameObject Box (GameObject o, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return o;
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame (Step);
	}

	// A mouse release at a point's x and y, then frames.
	public static void Click (Vector3 at, int frames = 1)
	{
		Input.ReleaseMouse (at);
		Frames (frames);
	}

	// Levels hills, desert, snow1, sea and random at y 3, each with a lock overlay; the Back Button
	// at (0, -3); the lock dialog at y -6 with its ok button.
	public static pathselection1 Menu ()
	{
		Make ("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera> ();
		pathselection1 menu = Make ("menu", null, 0, 0, 0).AddComponent<pathselection1> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.adio = new AudioClip ();
		string[] tags = { "hills", "desert", "snow1", "sea", "random" };
		menu.levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			menu.levels [i] = Box (Make (tags [i], tags [i], -8 + 4 * i, 3, 0), 3, 2, 1);
			Make ("lock", null, -8 + 4 * i, 3, -1, menu.levels [i]);
		}
		Box (Make ("Back Button", null, 0, -3, 0), 3, 1, 1);
		menu.lockDialog = Make ("lockDialog", null, 0, -6, 0);
		Box (Make ("ok", "ok", 0, -6, 0, menu.lockDialog), 2, 1, 1);
		return menu;
	}

	// The player's car, tagged car. The side triggers sit above the probes' line, so the probes
	// see past them.
	public static GameObject Car (float x, float z)
	{
		GameObject car = Box (Make ("car", "car", x, 0, z), 2, 2, 4);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<whatIfCarCollisionAccur> ();
		playerCarHorn horn = car.AddComponent<playerCarHorn> ();
		horn.trucklights = Make ("trucklights", null, x, 0, z + 2, car);
		horn.sunstormlights = Make ("sunstormlights", null, x, 0, z + 2, car);
		horn.sunstorm2lights = Make ("sunstorm2lights", null, x, 0, z + 2, car);
		horn.sunstorm3lights = Make ("sunstorm3lights", null, x, 0, z + 2, car);
		car.AddComponent<rayObject> ();
		Box (Make ("right trigger", null, x + 4, 1, z, car), 4, 1, 6, true).AddComponent<whatifrighttriggered> ();
		Box (Make ("left trigger", null, x - 4, 1, z, car), 4, 1, 6, true).AddComponent<whatiftriggerentered> ();
		return car;
	}

	// The road trigger at road level, below the horn's line, and the sets _1, _11 and _111 of sea,
	// hill, snow and desert at z 0, 500 and 1000.
	public static pathgenerator Road (float z)
	{
		pathgenerator path = Box (Make ("road trigger", null, 100, -1.25f, z), 60, 1, 2, true).AddComponent<pathgenerator> ();
		GameObject[,] s = new GameObject[3, 4];
		for (int set = 0; set < 3; set++)
			for (int t = 0; t < 4; t++)
				s [set, t] = Make (Terrains [t], null, 100, -2, 500 * set);
		path.sea_1 = s [0, 0]; path.hill_1 = s [0, 1]; path.snow_1 = s [0, 2]; path.desert_1 = s [0, 3];
		path.sea_11 = s [1, 0]; path.hill_11 = s [1, 1]; path.snow_11 = s [1, 2]; path.desert_11 = s [1, 3];
		path.sea_111 = s [2, 0]; path.hill_111 = s [2, 1]; path.snow_111 = s [2, 2]; path.desert_111 = s [2, 3];
		return path;
	}

	// Set 0, 1 or 2 of a road, in the order of Terrains.
	public static GameObject[] Set (pathgenerator path, int set)
	{
		if (set == 0)
			return new[] { path.sea_1, path.hill_1, path.snow_1, path.desert_1 };
		if (set == 1)
			return new[] { path.sea_11, path.hill_11, path.snow_11, path.desert_11 };
		return new[] { path.sea_111, path.hill_111, path.snow_111, path.desert_111 };
	}

	// A same-way vehicle following the car, with its lights and indicators (children 0 left, 1 right).
	public static rayCast SameWay (string tag, float x, float z, GameObject car)
	{
		GameObject vehicle = Box (Make (tag, tag, x, 0, z), 2, 2, 4);
		vehicle.AddComponent<traffic_tranlation> ().carss = new[] { car, Make ("car 2", null, 0, 0, 0), Make ("car 3", null, 0, 0, 0), Make ("car 4", null, 0, 0, 0) };
		rayCast lanes = vehicle.AddComponent<rayCast> ();
		lanes.right = new GameObject[8];
		lanes.left = new GameObject[8];
		lanes.indis = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			lanes.right [i] = Make ("right light", null, x + 1, 0, z - 2, vehicle);
			lanes.left [i] = Make ("left light", null, x - 1, 0, z - 2, vehicle);
			lanes.indis [i] = Make ("indicator", null, x, 1, z - 2, vehicle);
			Make ("left arrow", null, x - 1, 1, z - 2, lanes.indis [i]);
			Make ("right arrow", null, x + 1, 1, z - 2, lanes.indis [i]);
		}
		return lanes;
	}

	public static GameObject Oncoming (float x, float z, GameObject car)
	{
		GameObject vehicle = Box (Make ("oncoming", "van", x, 0, z), 2, 2, 4);
		vehicle.AddComponent<traffictranslationopposite> ().car = car;
		return vehicle;
	}

	public static GameObject Ball (float x, float z)
	{
		GameObject ball = Box (Make ("ball", "ball", x, 0, z), 1, 1, 1, true);
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<throwball> ();
		return ball;
	}
}
