using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void BackButtonLoadsVehicleSelection ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 0, -10);
		GameObject back = new GameObject ("Back Button");
		back.AddComponent<BoxCollider> ();
		pathselection1 menu = new GameObject ("menu").AddComponent<pathselection1> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			menu.levels [i] = new GameObject ("level" + i);
			new GameObject ("lock").transform.parent = menu.levels [i].transform;
		}
		Engine.Frame (0.02f);
		Input.ReleaseMouse (new Vector3 (0, 0, 0));
		Engine.Frame (0.02f);
		Assert.Equal ("Vehicle Selection", Application.loadedLevelName);
	}
}
