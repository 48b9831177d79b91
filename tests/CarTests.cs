using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
	[Fact]
	public void SideTriggersFlagAColliderEnteringAndLeaving ()
	{
		// Both flags start at 1 so that the zeros asserted after the first frame show the script
		// cleared them.
		PlayerPrefs.SetInt ("right", 1);
		PlayerPrefs.SetInt ("left", 1);
		Scene.Car (95.5f, 0);
		Scene.Frames (1);
		Assert.Equal (0, Pref ("right"));
		Assert.Equal (0, Pref ("left"));

		// A 2-wide box at x 99.5 spans 98.5 to 100.5, inside the right trigger's 97.5 to 101.5 and
		// clear of the car body's 94.5 to 96.5.
		Transform other = Scene.Box (Scene.Make ("other", "bus", 99.5f, 0, 0), 2, 2, 2).transform;
		Scene.Frames (1);
		Assert.Equal (1, Pref ("right"));
		// x 91.5 lies in the left trigger's 89.5 to 93.5 and outside the right one, so one frame
		// gives a right exit and a left enter.
		other.position = new Vector3 (91.5f, 0, 0);
		Scene.Frames (1);
		Assert.Equal (0, Pref ("right"));
		Assert.Equal (1, Pref ("left"));
		// z 50 is past the triggers' 6-long span around z 0, so the left trigger sees an exit.
		other.position = new Vector3 (91.5f, 0, 50);
		Scene.Frames (1);
		Assert.Equal (0, Pref ("left"));
	}

	[Fact]
	public void AnyCollisionSetsTheCrashFlag ()
	{
		Scene.Car (95.5f, 0);
		Scene.Box (Scene.Make ("wall", null, 95.5f, 0, 2.5f), 2, 2, 2);
		Scene.Frames (1);
		Assert.Equal (1, Pref ("carcollidingis"));
	}

	[Fact]
	public void BallTouchedByTheCarCountsAndGoes ()
	{
		GameObject car = Scene.Car (95.5f, 0);
		GameObject ball = Scene.Ball (96, 10);
		Scene.Frames (1);
		Assert.True (ball.GetComponent<Rigidbody> ().velocity.y < 0);
		car.transform.position = new Vector3 (95.5f, 0, 10);
		Scene.Frames (1);
		Assert.Equal (1, Pref ("totalballs"));
		Assert.Equal (100, Pref ("cashscore"));
		Assert.Null (GameObject.FindGameObjectWithTag ("ball"));
	}

	[Fact]
	public void UntouchedBallIsGoneAfterSixSeconds ()
	{
		Scene.Ball (96, 10);
		// 295 frames are 5.9 s of game time and 305 are 6.1 s, so the ball's end falls between the
		// two checks.
		Scene.Frames (295);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("ball"));
		Scene.Frames (10);
		Assert.Null (GameObject.FindGameObjectWithTag ("ball"));
		Assert.Equal (0, Pref ("totalballs"));
		Assert.Equal (0, Pref ("cashscore"));
	}

	[Fact]
	public void TyreTurns700DegreesASecondWhateverTheFrameLength ()
	{
		Transform tyre = Scene.Make ("tyre", null, 0, 0, 0).transform;
		tyre.gameObject.AddComponent<rotatetyre> ();
		Scene.Frames (50);
		// 700 degrees about x: sin and cos of 350.
		Assert.Equal (-0.1736f, tyre.localRotation.x, 3);
		Assert.Equal (0.9848f, tyre.localRotation.w, 3);
		// Two 0.5 s frames add as much turn as 50 frames of 0.02 s, so the spin follows
		// Time.deltaTime and not the frame count.
		Engine.Frame (0.5f);
		Engine.Frame (0.5f);
		// 1400 degrees: sin and cos of 700.
		Assert.Equal (-0.3420f, tyre.localRotation.x, 3);
		Assert.Equal (0.9397f, tyre.localRotation.w, 3);
	}
}
