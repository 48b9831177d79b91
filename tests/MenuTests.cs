/*
 * Drives the path menu with clicks at world points and checks which lock overlays show, the
 * terrain prefs, the earnings charged and the level loaded. Scene.Menu lays the five levels out in
 * the order hill, desert, snow, sea, random, and Terrain reads the prefs in that same order.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static GameObject Lock (pathselection1 menu, int level)
	{
		// Child 0 is the lock overlay that Scene.Menu parents to each level.
		return menu.levels [level].transform.GetChild (0).gameObject;
	}

	static int[] Terrain ()
	{
		return new[] { Pref ("hill"), Pref ("desert"), Pref ("snow"), Pref ("sea"), Pref ("random") };
	}

	[Fact]
	public void StartShowsTheLocksOfLockedTerrainsAndUnlocksHills ()
	{
		PlayerPrefs.SetInt ("desertpath", 1);
		pathselection1 menu = Scene.Menu ();
		Scene.Frames (1);
		for (int i = 0; i < 5; i++)
			Assert.Equal (i >= 2, Lock (menu, i).activeSelf);
		Assert.Equal (1, Pref ("hillspath"));
	}

	[Fact]
	public void UnlockedTerrainIsChosenAlone ()
	{
		PlayerPrefs.SetInt ("seapath", 1);
		// Desert is set beforehand, so the assert shows that choosing sea clears the other
		// terrains.
		PlayerPrefs.SetInt ("desert", 1);
		pathselection1 menu = Scene.Menu ();
		Scene.Click (menu.levels [3].transform.position);
		Assert.Equal (new[] { 0, 0, 0, 1, 0 }, Terrain ());
		Assert.Equal ("mode Selection", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonLoadsVehicleSelection ()
	{
		Scene.Menu ();
		Scene.Click (new Vector3 (0, -3, 0));
		Assert.Equal ("Vehicle Selection", Application.loadedLevelName);
	}

	[Fact]
	public void LockedTerrainWithoutEnoughEarningsOpensNothing ()
	{
		PlayerPrefs.SetInt ("TotalEarning", 999);
		pathselection1 menu = Scene.Menu ();
		Scene.Click (menu.levels [1].transform.position, 60);
		// The dialog stays at its resting y of -6, which means 999 earnings are too few to open
		// it.
		Assert.Equal (-6, menu.lockDialog.transform.position.y);
		Assert.Equal ("", Application.loadedLevelName);
		Assert.Equal (new[] { 0, 0, 0, 0, 0 }, Terrain ());
	}

	[Fact]
	public void BuyingSnowChargesOnceThenChoosesIt ()
	{
		PlayerPrefs.SetInt ("TotalEarning", 2500);
		pathselection1 menu = Scene.Menu ();
		Transform ok = menu.lockDialog.transform.GetChild (0);
		Scene.Click (menu.levels [2].transform.position, 60);
		Assert.Equal (0, menu.lockDialog.transform.position.y, 3);
		Assert.Equal ("", Application.loadedLevelName);

		// After the dialog has risen to y 0, ok is clicked at its current position.
		Scene.Click (ok.position, 60);
		Assert.Equal (1, Pref ("snowpath"));
		Assert.False (Lock (menu, 2).activeSelf);
		// 2500 before, 1500 after: snow costs 1000.
		Assert.Equal (1500, Pref ("TotalEarning"));
		Assert.Equal (-6, menu.lockDialog.transform.position.y, 3);

		Scene.Click (ok.position);
		// A second ok with snow already bought leaves the earnings unchanged.
		Assert.Equal (1500, Pref ("TotalEarning"));
		Scene.Click (menu.levels [2].transform.position);
		Assert.Equal (new[] { 0, 0, 1, 0, 0 }, Terrain ());
		Assert.Equal ("mode Selection", Application.loadedLevelName);
	}

	[Fact]
	public void MenuVolumeFollowsThePref ()
	{
		AudioSource source = Scene.Menu ().audio;
		Scene.Frames (1);
		// With no volume pref, GetInt gives 0, so the source is muted.
		Assert.Equal (0, source.volume);
		PlayerPrefs.SetInt ("volume", 1);
		Scene.Frames (1);
		Assert.Equal (1, source.volume);
	}
}
