/*
 * Places the player car and traffic vehicles through the Scene helpers, runs frames and checks
 * driving, respawning, collision, horn, side probes, lane changes and near-miss counting through
 * positions and PlayerPrefs values. The two lane tables hold the x values that respawned vehicles
 * must land on. Prefs such as "Vehicle", "counterflag" and "trafficway" are set before the frames
 * that read them, and later steps in a test build on the state that earlier frames left.
 */
using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest
{
	static float[] SameWayLanes = { 83, 95.5f, 109, 122 };
	static float[] OncomingLanes = { 85.605f, 96.617f, 107.79f, 119.37f };

	[Fact]
	public void SameWayVehicleAdvancesRespawnsAheadAndHitsTheCar ()
	{
		PlayerPrefs.SetInt ("Vehicle", 1);
		PlayerPrefs.SetInt ("carcol", 1);
		GameObject car = Scene.Car (95.5f, 0);
		Transform bus = Scene.SameWay ("bus", 95.5f, 10, car).transform;
		Scene.Frames (1);
		// One frame moves the bus 0.6 forward, from 10 to 10.6, and clears the preset carcol of 1
		// while the bus is 10 away.
		Assert.Equal (10.6f, bus.position.z, 4);
		Assert.Equal (0, Pref ("carcol"));

		for (int i = 0; i < 10; i++) {
			// A z of -31 lies behind the car at 0; each respawn must land on a same-way lane
			// between 400 and 799.
			bus.position = new Vector3 (95.5f, 0, -31);
			Scene.Frames (1);
			Assert.Contains (bus.position.x, SameWayLanes);
			Assert.InRange (bus.position.z, 400, 799);
		}

		bus.position = new Vector3 (95.5f, 0, 1);
		Scene.Frames (1);
		Assert.Equal (1, Pref ("carcol"));
	}

	[Fact]
	public void SameWayVehicleHoldsWithCounterflagOrBetweenLanes ()
	{
		PlayerPrefs.SetInt ("Vehicle", 1);
		PlayerPrefs.SetInt ("counterflag", 1);
		Transform bus = Scene.SameWay ("bus", 95.5f, 10, Scene.Car (95.5f, 0)).transform;
		Scene.Frames (1);
		Assert.Equal (10, bus.position.z);
		PlayerPrefs.SetInt ("counterflag", 0);
		// An x of 90 lies between the lanes, so the bus still holds at 10 with counterflag off.
		bus.position = new Vector3 (90, 0, 10);
		Scene.Frames (1);
		Assert.Equal (10, bus.position.z);
	}

	[Fact]
	public void OncomingVehicleRespawnsByLaneAndMovesAlongItsFacing ()
	{
		GameObject car = Scene.Car (50, 0);
		Transform van = Scene.Oncoming (107.79f, 100, car).transform;
		Scene.Frames (1);
		// A van in the 107.79 lane steps 0.9 in one frame, from 100 to 100.9.
		Assert.Equal (100.9f, van.position.z, 4);

		for (int i = 0; i < 20; i++) {
			van.position = new Vector3 (107.79f, 0, -31);
			Scene.Frames (1);
			float x = van.position.x;
			Assert.Contains (x, OncomingLanes);
			Assert.InRange (van.position.z, 500, 799);
			// Lanes 1 and 2 come toward the car, lanes 3 and 4 go its way.
			van.position = new Vector3 (x, 0, 100);
			Scene.Frames (1);
			// The x < 100 test splits the table between its second and third lanes.
			Assert.Equal (x < 100, van.position.z < 100);
		}

		van.position = car.transform.position;
		Scene.Frames (1);
		Assert.Equal (1, Pref ("carcol"));
	}

	[Fact]
	public void HornLightsAndNamesTheTaggedVehicleWithin150 ()
	{
		playerCarHorn horn = Scene.Car (95.5f, 0).GetComponent<playerCarHorn> ();
		// The lingo vehicle starts 160 ahead, beyond the 150 horn range, and is then moved to 100.
		Transform lingo = Scene.Box (Scene.Make ("lingo", "lingo", 95.5f, 0, 160), 2, 2, 4).transform;
		PlayerPrefs.SetInt ("horn", 1);
		Scene.Frames (1);
		Assert.False (horn.trucklights.activeSelf);
		Assert.Equal (0, Pref ("doray"));

		lingo.position = new Vector3 (95.5f, 0, 100);
		Scene.Frames (1);
		Assert.True (horn.trucklights.activeSelf);
		Assert.Equal ("lingo", PlayerPrefs.GetString ("currentTrafficCar"));
		Assert.Equal (1, Pref ("doray"));

		PlayerPrefs.SetInt ("horn", 0);
		Scene.Frames (1);
		Assert.False (horn.trucklights.activeSelf);
	}

	[Fact]
	public void SideProbesFlagTaggedNeighboursWithin20AndClearOnUntagged ()
	{
		Scene.Car (0, 0);
		Scene.Box (Scene.Make ("near", "bus", 15, 0, 0), 2, 2, 4);
		GameObject far = Scene.Box (Scene.Make ("far", "bus", -25, 0, 0), 2, 2, 4);
		Scene.Frames (1);
		// Set after the first frame: the near bus at x 15 flags right, the preset left stays 1
		// while far at x -25 is tagged, and untagging far clears left.
		PlayerPrefs.SetInt ("doray", 1);
		PlayerPrefs.SetInt ("left", 1);
		Scene.Frames (1);
		Assert.Equal (1, Pref ("right"));
		Assert.Equal (1, Pref ("left"));
		far.tag = "Untagged";
		Scene.Frames (1);
		Assert.Equal (0, Pref ("left"));
	}

	[Fact]
	public void HornedVehicleSignalsAndMovesToTheNextClearLane ()
	{
		PlayerPrefs.SetInt ("Vehicle", 1);
		PlayerPrefs.SetInt ("trafficway", 1);
		GameObject car = Scene.Car (50, 0);
		rayCast lexis = Scene.SameWay ("lexis", 95.5f, 100, car);
		rayCast bus = Scene.SameWay ("bus", 100, 200, car);
		PlayerPrefs.SetString ("currentTrafficCar", "lexis");
		Scene.Frames (1);
		for (int i = 0; i < 8; i++) {
			// Only pair 2 of the eight signals lights on the horned lexis; child 0 goes with its
			// move to lower x, and child 1 with the bus's move to higher x below.
			Assert.Equal (i == 2, lexis.right [i].activeSelf);
			Assert.Equal (i == 2, lexis.left [i].activeSelf);
		}
		Assert.True (lexis.indis [2].transform.GetChild (0).gameObject.activeSelf);
		Assert.False (lexis.indis [2].transform.GetChild (1).gameObject.activeSelf);
		PlayerPrefs.SetInt ("doray", 1);
		Scene.Frames (300);
		// After 300 frames lexis sits by the 85.605 lane, and both doray and its indicator are
		// cleared.
		Assert.InRange (lexis.transform.position.x, 85.5f, 85.605f);
		Assert.Equal (0, Pref ("doray"));
		Assert.False (lexis.indis [2].activeSelf);

		// Third lane, right clear: moves right into the fourth.
		PlayerPrefs.SetString ("currentTrafficCar", "bus");
		Scene.Frames (1);
		Assert.True (bus.indis [0].transform.GetChild (1).gameObject.activeSelf);
		Scene.Frames (400);
		Assert.InRange (bus.transform.position.x, 119.37f, 119.5f);
	}

	[Fact]
	public void TakenSideOrTrafficwayZeroKeepsTheLane ()
	{
		PlayerPrefs.SetInt ("Vehicle", 1);
		GameObject car = Scene.Car (50, 0);
		rayCast bus = Scene.SameWay ("bus", 83, 100, car);
		rayCast van = Scene.SameWay ("van", 119, 100, car);
		PlayerPrefs.SetString ("currentTrafficCar", "bus");
		Scene.Frames (50);
		// With trafficway unset, the horned bus at x 83 stays put and shows no indicator.
		Assert.Equal (83, bus.transform.position.x);
		Assert.False (bus.indis [0].activeSelf);

		PlayerPrefs.SetInt ("trafficway", 1);
		PlayerPrefs.SetInt ("left", 1);
		PlayerPrefs.SetString ("currentTrafficCar", "van");
		Scene.Frames (50);
		// Here the side is taken instead: left is 1, so the van at 119 keeps its lane and
		// indicator 7 stays off.
		Assert.Equal (119, van.transform.position.x);
		Assert.False (van.indis [7].activeSelf);
	}

	[Fact]
	public void NearMissesCountEachFrameWithin1OnZAnd10OnX ()
	{
		PlayerPrefs.SetInt ("Vehicle", 1);
		PlayerPrefs.SetInt ("counting", 9);
		PlayerPrefs.SetInt ("closecalls", 9);
		Transform bus = Scene.SameWay ("bus", 106, 0.5f, Scene.Car (95.5f, 0)).transform;
		Scene.Frames (1);
		// At x 106 the bus is 10.5 off on x, so nothing counts and both counters drop from 9 to 0.
		Assert.Equal (0, Pref ("counting"));
		Assert.Equal (0, Pref ("closecalls"));
		bus.position = new Vector3 (105, 0, 0.5f);
		Scene.Frames (3);
		// At x 105 the bus is 9.5 off on x and 0.5 on z, so each of the three frames adds one.
		Assert.Equal (3, Pref ("counting"));
		Assert.Equal (3, Pref ("closecalls"));
	}
}
