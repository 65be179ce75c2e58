/*
 * Checks the fire-fighting part of playarea. Parking the truck on the level's spot brings out the
 * water truck. Water and nitro then take turns, and their particle hits lower the fire's emission.
 * When the flames are counted out, the level finishes and may unlock the next. The timer is
 * checked as well.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

// Parking at the fire and putting it out.
public class FireTests : Fresh
{
	/// <summary>
	/// Gives six values: the minimum and maximum emission of the outer core, the inner core and the
	/// smoke.
	/// </summary>
	static float[] Emission
	{
		get
		{
			particledestroy fire = Find<particledestroy> ("BigFire");
			return new[] { fire.outercore, fire.innercore, fire.smoke }.SelectMany (e => new[] { e.GetComponent<EllipsoidParticleEmitter> ().minEmission, e.GetComponent<EllipsoidParticleEmitter> ().maxEmission }).ToArray ();
		}
	}

	[Fact]
	public void ParkingWithAllFourWheelsTurnsOnFireFighting ()
	{
		PlayerPrefs.SetInt ("ParkingPlace", 3);
		Open ("playarea");
		// Each wheel in turn is left on the road while the other three stand on the parking spot,
		// and no fire truck may appear.
		foreach (WheelCollider off in Wheels)
		{
			Array.ForEach (Object.FindObjectsOfType<WheelCollider> (), w => w.ground = Find<Collider> (w == off ? "Road" : "Parking"));
			Play ("wait 0.02");
			Assert.Null (GameObject.Find ("FirePolice2"));
		}
		// With all four wheels on the parking spot, FirePolice2 appears at level 3's polpos. Water
		// sounds instead of fire, the truck body goes kinematic, the main camera turns off, and
		// the police joystick and nitro controls replace the gear, the accelerator and the
		// minimap.
		Play ("ground Parking");
		Assert.Equal (Find<Transform> ("CheckPoint/Level3/polpos").position, Find<Transform> ("FirePolice2").position);
		Assert.Null (GameObject.Find ("FirePolice1"));
		Assert.True (Find<AudioSource> ("forSound/Water").isPlaying);
		Assert.False (Find<AudioSource> ("forSound/Fire").isPlaying);
		Assert.True (Car.rb.isKinematic);
		Assert.False (Find<Camera> ("Camera").enabled);
		Assert.NotNull (GameObject.Find ("Controls/PoliceJoy"));
		Assert.Null (GameObject.Find ("Controls/Gear"));
		Assert.True (Find<RawImage> ("Controls/NitroImg").enabled);
		Assert.False (Find<RawImage> ("Controls/Acc").enabled);
		Assert.Null (GameObject.FindGameObjectWithTag ("MapCam"));
	}

	[Fact]
	public void WaterAndNitroSwapInPlace ()
	{
		PlayerPrefs.SetInt ("ParkingPlace", 1);
		Open ("playarea");
		// NitroClick swaps the water truck for FirePolice1 at the same spot, and WaterFlowClick
		// swaps back, keeping wherever the truck had moved.
		Play ("ground Parking", "NitroClick");
		Assert.Null (GameObject.Find ("FirePolice2"));
		Assert.Equal (Find<Transform> ("CheckPoint/Level1/polpos").position, Find<Transform> ("FirePolice1").position);
		Find<Transform> ("FirePolice1").position = new Vector3 (5, 6, 7);
		Play ("WaterFlowClick");
		Assert.Null (GameObject.Find ("FirePolice1"));
		Assert.Equal (new Vector3 (5, 6, 7), Find<Transform> ("FirePolice2").position);
	}

	[Fact]
	public void TouchingANitroSphereCountsItAndTakesThePickUp ()
	{
		Open ("playarea");
		// Touching a fire sphere raises the nitro count to 1, shows it on the camera's text and
		// removes the pickup.
		Play ("OnTriggerEnter FireSphere");
		Assert.Equal (1, Car.NitroNo);
		Assert.Equal ("1", Find<Text> ("Camera/NitroText").text);
		Assert.Null (GameObject.Find ("NitroPickup"));
	}

	[Fact]
	public void WaterAndNitroLowerTheFireUntilItIsOut ()
	{
		PlayerPrefs.SetInt ("ParkingPlace", 1);
		PlayerPrefs.SetInt ("unlockLevel", 1);
		Open ("playarea");
		// One nitro hit brings all six emission values to 0.03, and one water hit brings them to
		// 0.02.
		Play ("ground Parking", "NitroClick", "OnParticleCollision FirePolice1/Nitro");
		Assert.All (Emission, e => Assert.Equal (0.03f, e, 5));
		Play ("WaterFlowClick", "OnParticleCollision WaterFlow");
		Assert.All (Emission, e => Assert.Equal (0.02f, e, 5));
		// These float steps go past zero without landing on it.
		Play ("NitroClick", "OnParticleCollision FirePolice1/Nitro", "OnParticleCollision FirePolice1/Nitro");
		// Once the emission falls below zero, the level ends and unlockLevel rises from 1 to 2.
		Assert.All (Emission, e => Assert.True (e < 0));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.True (Find<Canvas> ("Camera/AreaIsSafeNow").enabled);
	}

	[Fact]
	public void TheTimerCountsDownFromScoreLToZero ()
	{
		Open ("playarea");
		playarea level = Find<playarea> ("Camera");
		// The timer starts at 100 and drops to 99 within the first second. It stops at 0 after 120
		// more seconds rather than going below.
		Assert.Equal (100, level.TimeS);
		Play ("wait 0.98");
		Assert.Equal (99, level.TimeS);
		Play ("wait 120");
		Assert.Equal (0, level.TimeS);
	}

	[Fact]
	public void OnlyTheLastFireFinishesAndOnlyTheLastUnlockedLevelUnlocksTheNext ()
	{
		PlayerPrefs.SetInt ("ParkingPlace", 2);
		PlayerPrefs.SetInt ("unlockLevel", 4);
		Open ("playarea");
		playarea level = Find<playarea> ("Camera");
		// With two flames, the first count leaves the level running and the second finishes it.
		// Since level 2 is below unlockLevel 4, nothing new is unlocked.
		level.Flames = 2;
		Play ("CountFlames");
		Assert.False (Find<Canvas> ("Camera/AreaIsSafeNow").enabled);
		Play ("CountFlames");
		Assert.True (Find<Canvas> ("Camera/AreaIsSafeNow").enabled);
		Assert.Equal (4, PlayerPrefs.GetInt ("unlockLevel"));

		// Finishing level 20 leaves unlockLevel at 20, and finishing level 19 unlocks 20.
		PlayerPrefs.SetInt ("ParkingPlace", 20);
		PlayerPrefs.SetInt ("unlockLevel", 20);
		Open ("playarea");
		Play ("CountFlames");
		Assert.Equal (20, PlayerPrefs.GetInt ("unlockLevel"));
		PlayerPrefs.SetInt ("ParkingPlace", 19);
		PlayerPrefs.SetInt ("unlockLevel", 19);
		Open ("playarea");
		Play ("CountFlames");
		Assert.Equal (20, PlayerPrefs.GetInt ("unlockLevel"));
	}
}
