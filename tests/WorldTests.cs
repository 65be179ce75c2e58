/*
 * Checks what moves in playarea apart from driving: the minimap camera, the free camera, the gun,
 * the siren and the gizmo path. Each case opens the scene, lets time pass with wait or holds keys
 * through Input.held, then reads transforms, camera rects, renderer colours or printed gizmo
 * lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What moves and shows in playarea beside the truck's driving.
public class WorldTests : Fresh
{
	[Fact]
	public void TheMinimapRidesFortyAboveTheChosenTruckLookingDownInASquare ()
	{
		PlayerPrefs.SetInt ("UserTruck", 1);
		Open ("playarea");
		Transform map = Find<Transform> ("Truck/MapCam");
		// With truck 1 chosen, the map camera sits at height 40 above the reset point, looking
		// straight down.
		Assert.Equal ("(527.6, 40, 35)", map.position.ToString ());
		Assert.Equal ("(90, 0, 0)", map.rotation.eulerAngles.ToString ());
		Rect rect = Find<Camera> ("Truck/MapCam").rect;
		Assert.Equal ((0.78f, 0.6f, 0.2f), (rect.x, rect.y, rect.width));
		// The rect height times 1080 equals 0.2 times 1920, so the viewport is square in pixels on
		// a 1920 by 1080 screen: about 0.356 high for 0.2 wide.
		Assert.Equal (0.2f * 1920, rect.height * 1080, 3);
	}

	[Fact]
	public void TheFreeCameraMovesWithOneKeyAtATimeAndTurnsWithTheArrows ()
	{
		Open ("playarea");
		Transform free = Find<Transform> ("FreeCamera");
		// Holding w and s together still moves the camera, only forward: one unit in 0.98 seconds.
		Input.held.UnionWith (new[] { "w", "s" });
		Play ("wait 0.98");
		Assert.Equal ("(0, 0, 1)", free.position.ToString ());
		Input.held.Clear ();
		// Left turns the camera 10 degrees in 0.98 seconds, to a yaw of 350.
		Input.held.Add ("left");
		Play ("wait 0.98");
		Assert.Equal (350, free.rotation.eulerAngles.y, 3);
		Input.held.Clear ();
		Input.held.Add ("d");
		Play ("wait 0.98");
		// At yaw 350 the camera's right is (cos 10°, 0, sin 10°), about (0.985, 0, 0.174). One
		// unit of d added to (0, 0, 1) gives (0.985, 0, 1.174).
		Assert.Equal ("(0.985, 0, 1.174)", free.position.ToString ());
	}

	[Fact]
	public void TheGunTurnsTenDegreesASecond ()
	{
		Open ("playarea");
		Transform gun = Find<Transform> ("Truck/Gun");
		float start = gun.rotation.eulerAngles.y;
		Play ("wait 0.98");
		// 9.8 degrees in 0.98 seconds is 10 degrees a second.
		Assert.Equal (start + 9.8f, gun.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void TheSirenFlashesEverySecondAndCyclesItsColours ()
	{
		Open ("playarea");
		MeshRenderer siren = Find<MeshRenderer> ("Truck/Siren");
		// The siren starts hidden and blue, turns red by 0.48 seconds, and by 0.98 seconds shows
		// again in blue.
		Assert.False (siren.enabled);
		Assert.Equal (Color.blue, siren.material.color);
		Play ("wait 0.48");
		Assert.Equal (Color.red, siren.material.color);
		Play ("wait 0.5");
		Assert.True (siren.enabled);
		Assert.Equal (Color.blue, siren.material.color);
	}

	[Fact]
	public void TheResetPathIsDrawnThroughItsPoints ()
	{
		Open ("playarea");
		string[] drawn = Printed ("OnDrawGizmos").Split ('\n').Where (l => l.StartsWith ("line") || l.StartsWith ("sphere")).ToArray ();
		// The path runs through (510, 1, 35), (520, 1, 35) and (530, 1, 35). Each segment is
		// followed by a 0.1 sphere at its end, and none is drawn at the first point.
		Assert.Equal (new[] { "line (510, 1, 35) (520, 1, 35)", "sphere (520, 1, 35) 0.1", "line (520, 1, 35) (530, 1, 35)", "sphere (530, 1, 35) 0.1" }, drawn);
	}
}
