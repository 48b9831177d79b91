using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty scene, cleared prefs and a fixed seed.
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Random.seed = 1;
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}
}
