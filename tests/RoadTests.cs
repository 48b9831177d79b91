/*
 * Builds a road, and sometimes a car, through the Scene helpers, runs a few frames and checks
 * which terrain sections each of the three sets shows and where the road and sets sit after the
 * car enters. Each test sets its PlayerPrefs choices before building, because SceneTest clears the
 * prefs first.
 */
using UnityEngine;
using Xunit;

public class RoadTests : SceneTest
{
	// Which terrains of a set show, in the order sea, hill, snow, desert.
	static bool[] Shown (pathgenerator road, int set)
	{
		return System.Array.ConvertAll (Scene.Set (road, set), s => s.activeSelf);
	}

	[Fact]
	public void MenuChoiceOfSnowShowsTheSnowSectionsOnly ()
	{
		PlayerPrefs.SetInt ("snow", 1);
		pathgenerator road = Scene.Road (250);
		Scene.Frames (1);
		for (int set = 0; set < 3; set++)
			Assert.Equal (new[] { false, false, true, false }, Shown (road, set));
	}

	[Fact]
	public void RandomShowsOneDrawnTerrainAndRecordsIt ()
	{
		PlayerPrefs.SetInt ("random", 1);
		pathgenerator road = Scene.Road (250);
		Scene.Frames (1);
		// The recorded draw is 1-based, so drawn - 1 indexes Shown; a draw of 3 must show only
		// snow in every set.
		int drawn = Pref ("currentActivePath");
		Assert.InRange (drawn, 1, 4);
		for (int set = 0; set < 3; set++)
			for (int t = 0; t < 4; t++)
				Assert.Equal (t == drawn - 1, Shown (road, set) [t]);
	}

	[Fact]
	public void CarInTheTriggerMovesItAndTheFirstSetFarBehind ()
	{
		PlayerPrefs.SetInt ("desert", 1);
		pathgenerator road = Scene.Road (760);
		GameObject car = Scene.Car (100, 760);
		Scene.Frames (2);
		// One entry with the car at z 760 puts the road at 1010 and every section of set 0 at
		// 1500, while set 1 stays at 500.
		Assert.Equal (1010, road.transform.position.z);
		foreach (GameObject section in Scene.Set (road, 0))
			Assert.Equal (1500, section.transform.position.z);
		Assert.Equal (500, Scene.Set (road, 1) [0].transform.position.z);

		// _1 now lies ahead, so the next entry moves _11.
		car.transform.position = new Vector3 (100, 0, 1010);
		Scene.Frames (1);
		Assert.Equal (1260, road.transform.position.z);
		Assert.Equal (1500, Scene.Set (road, 0) [0].transform.position.z);
		foreach (GameObject section in Scene.Set (road, 1))
			Assert.Equal (2000, section.transform.position.z);
		Assert.Equal (1000, Scene.Set (road, 2) [0].transform.position.z);
	}

	[Fact]
	public void RandomModeRedrawsTheSetItMoves ()
	{
		PlayerPrefs.SetInt ("random", 1);
		pathgenerator road = Scene.Road (760);
		GameObject car = Scene.Car (100, 0);
		Scene.Frames (1);
		// Kept so the last check can show that the redraw touches only the set being moved.
		bool[] second = Shown (road, 1);
		foreach (GameObject section in Scene.Set (road, 0))
			section.SetActive (true);
		// With set 0 all on and the record zeroed, a single shown terrain afterwards can only come
		// from a fresh draw.
		PlayerPrefs.SetInt ("currentActivePath", 0);
		car.transform.position = new Vector3 (100, 0, 760);
		Scene.Frames (1);
		Assert.Single (Shown (road, 0), true);
		Assert.Equal (second, Shown (road, 1));
	}
}
