/*
 * Checks how the playarea truck turns input into wheel torque, brake and steering. Each case sets
 * prefs, opens the scene, plays commands, then reads the four wheel colliders or the truck's
 * fields. Fresh starts every case with the gear at zero, so the pedal cases pick a gear before
 * driving.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Driving the truck in playarea.
public class DriveTests : Fresh
{
	/// <summary>
	/// Every one of the four wheels must carry exactly this motor and brake torque.
	/// </summary>
	static void AssertWheels (float motor, float brake)
	{
		Assert.All (Wheels, w => Assert.Equal ((motor, brake), (w.motorTorque, w.brakeTorque)));
	}

	[Fact]
	public void KeysDriveForwardAndBackAndButtonsSteerAndTheTruckResets ()
	{
		// Controller 1 drives by the arrow keys and steers by the on-screen buttons.
		PlayerPrefs.SetInt ("controller", 1);
		Open ("playarea");
		Play ("press up");
		// Up gives 300 forward torque, down gives -150, and with no key the wheels hold a 30
		// brake.
		AssertWheels (300, 0);
		Play ("release up", "press down");
		AssertWheels (-150, 0);
		Play ("release down");
		AssertWheels (0, 30);
		// Holding the left button for 0.36 seconds turns both front wheels to -10 degrees, and
		// releasing it brings currentsteer back to 0.
		Play ("buttonLeftDown", "wait 0.36");
		Assert.Equal (-10f, Car.FrontLeftWheel.steerAngle);
		Assert.Equal (-10f, Car.FrontRightWheel.steerAngle);
		Play ("buttonLeftUp");
		Assert.Equal (0f, Car.currentsteer);
		Car.transform.position = new Vector3 (1, 2, 3);
		Car.transform.rotation = Quaternion.Euler (0, 90, 0);
		// ResetMe puts the truck at (527.6, 1.41, 35) with no rotation, wherever it was.
		Play ("ResetMe");
		Assert.Equal ("(527.6, 1.41, 35)", Car.transform.position.ToString ());
		Assert.Equal (Vector3.zero, Car.transform.rotation.eulerAngles);
	}

	[Fact]
	public void ThePedalFollowsTheGear ()
	{
		// Gear 0 gives only the 30 brake, gear 1 drives forward with 300, and gear 3 reverses with
		// -150.
		Open ("playarea");
		Play ("touchDownForword");
		AssertWheels (0, 30);
		Play ("SetGear 1", "touchDownForword");
		AssertWheels (300, 0);
		Play ("touchUpForword", "SetGear 3", "touchDownForword");
		AssertWheels (-150, 0);
		Play ("touchUpForword");
		AssertWheels (0, 30);
	}

	[Fact]
	public void PastTopSpeedTheTorqueIsCutAndWheelsTurningTheOtherWayBrakeTheFrontWithNoTorque ()
	{
		Open ("playarea");
		// At 84 along z the truck is past top speed, so either key gives no torque and only the 30
		// brake.
		Car.rb.velocity = new Vector3 (0, 0, 84);
		Play ("press up");
		AssertWheels (0, 30);
		Play ("release up", "press down");
		AssertWheels (0, 30);
		Car.rb.velocity = Vector3.zero;
		Play ("release down", "press up");
		// With the rear wheel turning forward at 5 rpm, pressing down brakes the front wheels with
		// 50 and leaves the rear unbraked. At -5 rpm, pressing up does the same, and no wheel gets
		// torque either way.
		Car.RearLeftWheel.rpm = 5;
		Play ("press down", "release up");
		Assert.Equal (50, Car.FrontLeftWheel.brakeTorque);
		Assert.Equal (0, Car.RearLeftWheel.brakeTorque);
		Assert.All (Wheels, w => Assert.Equal (0, w.motorTorque));
		Car.RearLeftWheel.rpm = -5;
		Play ("wait 0.02", "press up");
		Assert.Equal (50, Car.FrontRightWheel.brakeTorque);
		Assert.All (Wheels, w => Assert.Equal (0, w.motorTorque));
	}

	[Fact]
	public void TheBrakePedalSlowsTheBodyUntilReleased ()
	{
		Open ("playarea");
		Car.rb.velocity = new Vector3 (0, 0, 10);
		// One press of the brake pedal takes the body from 10 to 9.8, and releasing it takes off
		// nothing more.
		Play ("braketordown");
		Assert.Equal (9.8f, Car.rb.velocity.z, 4);
		Play ("braketorup");
		Assert.Equal (9.8f, Car.rb.velocity.z, 4);
	}

	[Fact]
	public void EachControllerSteersItsOwnWay ()
	{
		// Controller 2 hides the left and steering images and shows a joystick, whose knob at -0.4
		// steers to -10 and sets leftCheck.
		PlayerPrefs.SetInt ("controller", 2);
		Open ("playarea");
		Assert.False (Find<RawImage> ("Controls/Left").enabled);
		Assert.False (Find<RawImage> ("Controls/Steering").enabled);
		Assert.NotNull (GameObject.Find ("Controls/Joystick"));
		Play ("move Knob -0.4 0 0");
		Assert.Equal (-10f, Car.currentsteer, 4);
		Assert.True (Car.leftCheck);
		// With the knob back at zero, currentsteer returns to 0 even though the right button is
		// down.
		Play ("buttonRightDown", "move Knob 0 0 0");
		Assert.Equal (0f, Car.currentsteer);

		// Controller 3 shows the steering image and no joystick, and neither the left button nor
		// tilt moves the steer.
		PlayerPrefs.SetInt ("controller", 3);
		Open ("playarea");
		Assert.True (Find<RawImage> ("Controls/Steering").enabled);
		Assert.Null (GameObject.Find ("Controls/Joystick"));
		Play ("buttonLeftDown", "tilt 0.5");
		Assert.Equal (0f, Car.currentsteer);

		// Controller 4 steers by tilt: 0.5 gives 20 degrees and sets rightCheck, and -0.25 gives
		// -10 and clears it.
		PlayerPrefs.SetInt ("controller", 4);
		Open ("playarea");
		Assert.False (Find<RawImage> ("Controls/Right").enabled);
		Play ("tilt 0.5");
		Assert.Equal (20f, Car.FrontLeftWheel.steerAngle);
		Assert.True (Car.rightCheck);
		Play ("tilt -0.25");
		Assert.Equal (-10f, Car.currentsteer);
		Assert.False (Car.rightCheck);
	}
}
