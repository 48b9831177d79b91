// A small working replacement of iTween: MoveTo with a Hash of x, y, z, time and easeType, driven
// by the frames as a component on the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInBack,
	}

	public enum LoopType
	{
		none,
	}

	Vector3 from, to;
	float time, elapsed;
	bool running;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	// An axis not given stays; a new MoveTo on the same object replaces the running one.
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween> ();
		if (tween == null) {
			tween = target.AddComponent<iTween> ();
		}
		tween.from = target.transform.position;
		tween.to = new Vector3 (Axis (args, "x", tween.from.x), Axis (args, "y", tween.from.y), Axis (args, "z", tween.from.z));
		tween.time = Axis (args, "time", 1);
		tween.elapsed = 0;
		tween.running = true;
	}

	static float Axis (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : fallback;
	}

	void Update ()
	{
		if (!running) {
			return;
		}
		elapsed += Time.deltaTime;
		float t = System.Math.Min (elapsed / time, 1);
		// easeInBack: pulls back a little before it goes.
		const float s = 1.70158f;
		transform.position = from + (to - from) * (t * t * ((s + 1) * t - s));
		running = t < 1;
	}
}
