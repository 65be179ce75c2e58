/*
 * Drives a four-wheel vehicle through Unity WheelColliders, and switches the scene to a second
 * stage once the car stops on ground tagged PARK1. Start sets the centre of mass, reads the saved
 * controller mode through SetControl and resets the HUD. Each FixedUpdate then checks the parking
 * condition, applies the optional hand brake, turns the active input mode into a steer angle in
 * currentsteer, and finally calls movecar. movecar turns forCheck, revCheck or the arrow keys into
 * motor and brake torque. The public touch and button methods only flip the flags that FixedUpdate
 * and movecar read, so they take effect on the next physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class carcontroller : MonoBehaviour
{
    /// <summary>
    /// Speed cap in km/h, compared with the rigidbody speed that movecar converts to km/h.
    /// </summary>
    public int topSpeed = 300;

    public Rigidbody rb;

    public float maxTroque = 300.0f;
    public float revMaxTroque = 150.0f;

    /// <summary>
    /// Used as a brake torque, not as a rate: it goes to all four wheels when coasting or when
    /// above topSpeed.
    /// </summary>
    public float decellarationSpeed = 30f;

    public float speed = 0.0f;
    public float brakeTroque = 50.0f;
    /// <summary>
    /// Front-wheel steer angle in degrees, written by FixedUpdate and copied to both front wheels
    /// in movecar.
    /// </summary>
    public float currentsteer = 0.0f;
    public float speedFactor;

    public float currentSpeed = 0f;

    /// <summary>
    /// Drive flags set by the touch handlers; forCheck takes priority over revCheck because movecar
    /// tests it first.
    /// </summary>
    private bool forCheck = false;
    private bool revCheck = false;

    public bool leftCheck = false;
    public bool rightCheck = false;

    public Vector3 centerOFMass;

    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;

    /// <summary>
    /// SetControl sets exactly one of these for controller values 1, 2 and 4; for any other value
    /// all three stay false and FixedUpdate leaves currentsteer unchanged.
    /// </summary>
    private bool IsButtonDrive = false;
    private bool IsAccelatorDrive = false;
    private bool IsJoyStickDrive = false;

    public RawImage steering;
    public RawImage left;
    public RawImage right;

    public GameObject joystick;
    public Transform JoyStickValue;

    private bool brakedown = false;

    private WheelHit WheelHitRL;
    private WheelHit WheelHitRR;
    private WheelHit WheelHitFL;
    private WheelHit WheelHitFR;

    /// <summary>
    /// Stays true until coldetection runs its parking sequence, then becomes false so that sequence
    /// happens once.
    /// </summary>
    public bool hited = true;

    public Rigidbody carrigid;
    public GameObject maincam;

    public GameObject FirePolice1;
    public GameObject FirePolice2;

    public GameObject policejoy;

    public RawImage WaterImg;
    public RawImage NitroImg;
    public RawImage CamImg;
    public RawImage SironImg;
    public RawImage FireSoundImg;

    public GameObject Gear;
    public RawImage Acc;
    public RawImage Brake;

    public int NitroNo;

    // Use this for initialization
    void Start()
    {
        // Clearing startpos lets coldetection move both vehicles to the level's police position
        // the first time the car parks after this scene starts.
        PlayerPrefs.SetInt("startpos", 0);
        // Replaces the computed centre of mass with the inspector value, set here so it holds from
        // the first physics step.
        rb.centerOfMass = centerOFMass;
        SetControl();

        WaterImg.enabled = false;
        NitroImg.gameObject.SetActive(false);
        NitroImg.enabled = false;

        Acc.enabled = true;
        Brake.enabled = true;
        Gear.SetActive(true);
        FireSoundImg.enabled = true;
        SironImg.enabled = true;
        CamImg.enabled = true;
    }

    void FixedUpdate()
    {
        // Parking is checked before steering and torque are set, so the step in which it fires
        // still runs movecar.
        coldetection();

        if (brakedown)
        {
            // The hand brake adds to whatever torque movecar applies in the same step.
            brakelog();
        }

        if (IsButtonDrive == true)
        {
            // Button mode ramps the angle by 0.5 degrees per physics step up to the ±40 limit,
            // e.g. from 0 to -40 in 80 steps. Left wins if both flags are set, and releasing both
            // snaps the wheels straight at once.
            if (leftCheck == true)
            {
                if (currentsteer > -40)
                {
                    currentsteer = currentsteer - 0.5f;
                }
            }
            else if (rightCheck == true)
            {
                if (currentsteer < 40)
                {
                    currentsteer = currentsteer + 0.5f;
                }
            }
            else
            {
                currentsteer = 0f;
            }
        }

        if (IsAccelatorDrive == true)
        {
            // Device tilt on x maps linearly, e.g. -0.5 gives -20 degrees, with no clamp. The side
            // flags are also set so that anything reading leftCheck or rightCheck follows the
            // tilt.
            float amount = Input.acceleration.x;

            if (amount < 0)
            {
                currentsteer = amount * 40;

                leftCheck = true;
                rightCheck = false;
            }
            else if (amount > 0)
            {
                currentsteer = amount * 40;

                rightCheck = true;
                leftCheck = false;
            }
            else
            {
                leftCheck = false;
                rightCheck = false;
                currentsteer = amount * 40;
            }
        }

        if (IsJoyStickDrive == true)
        {
            // The joystick handle's local x offset times 25 is the angle, e.g. 1.2 gives 30
            // degrees; there is no clamp, so the handle's travel sets the range.
            float amount = JoyStickValue.localPosition.x;

            if (amount < 0)
            {
                leftCheck = true;
                rightCheck = false;
                currentsteer = amount * 25;
            }
            else if (amount > 0)
            {
                rightCheck = true;
                leftCheck = false;
                currentsteer = amount * 25;
            }
            else
            {
                leftCheck = false;
                rightCheck = false;
                currentsteer = 0f;
            }
        }

        // Runs every step even when no input mode is active, so torque and brakes are refreshed
        // each step.
        movecar();
    }

    /// <summary>
    /// Chooses torque from forward, reverse or idle input, in that priority order. Speed is the
    /// rigidbody velocity in m/s times 3.6, i.e. km/h, so 20 m/s gives 72, which is compared with
    /// topSpeed.
    /// </summary>
    public void movecar()
    {
        FrontLeftWheel.steerAngle = currentsteer;
        FrontRightWheel.steerAngle = currentsteer;

        if ((forCheck == true) || Input.GetKey("up"))
        {
            speed = (GetComponent<Rigidbody>().velocity.magnitude * 3.6f);

            if (speed <= topSpeed)
            {
                // Rear-left rpm below -1 means the wheels still roll backwards. Front brakes and
                // zero motor torque slow the car before forward drive is applied, while the rear
                // brake torque keeps its previous value.
                if (RearLeftWheel.rpm < -1.0f)
                {
                    FrontLeftWheel.brakeTorque = brakeTroque;
                    FrontRightWheel.brakeTorque = brakeTroque;
                    RearLeftWheel.motorTorque = 0;
                    RearRightWheel.motorTorque = 0;
                    FrontLeftWheel.motorTorque = 0;
                    FrontRightWheel.motorTorque = 0;
                }
                else if (currentSpeed < 0f)
                {
                    // A negative currentSpeed brakes all four wheels without changing motor
                    // torque.
                    RearLeftWheel.brakeTorque = brakeTroque;
                    RearRightWheel.brakeTorque = brakeTroque;
                    FrontLeftWheel.brakeTorque = brakeTroque;
                    FrontRightWheel.brakeTorque = brakeTroque;
                }
                else
                {
                    // Brakes are released before driving; otherwise brake torque left by an
                    // earlier step would work against the motor.
                    RearLeftWheel.brakeTorque = 0;
                    RearRightWheel.brakeTorque = 0;
                    FrontLeftWheel.brakeTorque = 0;
                    FrontRightWheel.brakeTorque = 0;

                    RearLeftWheel.motorTorque = maxTroque;
                    RearRightWheel.motorTorque = maxTroque;
                    FrontLeftWheel.motorTorque = maxTroque;
                    FrontRightWheel.motorTorque = maxTroque;
                }
            }
            else
            {
                // Above topSpeed the motor is cut and decellarationSpeed acts as brake torque
                // until the speed drops back to the cap.
                RearLeftWheel.motorTorque = 0;
                RearRightWheel.motorTorque = 0;
                FrontLeftWheel.motorTorque = 0;
                FrontRightWheel.motorTorque = 0;
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;
                FrontLeftWheel.brakeTorque = decellarationSpeed;
                FrontRightWheel.brakeTorque = decellarationSpeed;
            }
        }

        else if ((revCheck == true) || Input.GetKey("down"))
        {
            speed = (GetComponent<Rigidbody>().velocity.magnitude * 3.6f);

            if (speed <= topSpeed)
            {
                // Mirror of the forward case: positive rpm means the car still rolls forward, so
                // it is braked before reverse torque is applied.
                if (RearLeftWheel.rpm > 1.0f)
                {
                    FrontLeftWheel.brakeTorque = brakeTroque;
                    FrontRightWheel.brakeTorque = brakeTroque;
                    RearLeftWheel.motorTorque = 0;
                    RearRightWheel.motorTorque = 0;
                    FrontLeftWheel.motorTorque = 0;
                    FrontRightWheel.motorTorque = 0;
                }

                else if (currentSpeed > 0.0f)
                {
                    RearLeftWheel.brakeTorque = brakeTroque;
                    RearRightWheel.brakeTorque = brakeTroque;
                    FrontLeftWheel.brakeTorque = brakeTroque;
                    FrontRightWheel.brakeTorque = brakeTroque;
                }
                else
                {
                    RearLeftWheel.brakeTorque = 0;
                    RearRightWheel.brakeTorque = 0;
                    FrontLeftWheel.brakeTorque = 0;
                    FrontRightWheel.brakeTorque = 0;

                    // Reverse uses revMaxTroque negated, so at the defaults reverse pushes with
                    // 150 against 300 going forward.
                    RearLeftWheel.motorTorque = revMaxTroque * -1f;
                    RearRightWheel.motorTorque = revMaxTroque * -1f;
                    FrontLeftWheel.motorTorque = revMaxTroque * -1f;
                    FrontRightWheel.motorTorque = revMaxTroque * -1f;
                }
            }
            else
            {
                RearLeftWheel.motorTorque = 0;
                RearRightWheel.motorTorque = 0;
                FrontLeftWheel.motorTorque = 0;
                FrontRightWheel.motorTorque = 0;
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;
                FrontLeftWheel.brakeTorque = decellarationSpeed;
                FrontRightWheel.brakeTorque = decellarationSpeed;
            }
        }
        else
        {
            // With no drive input, all wheels coast against a light brake torque of
            // decellarationSpeed; speed is still updated for anything reading the field.
            speed = (GetComponent<Rigidbody>().velocity.magnitude * 3.6f);
            RearLeftWheel.motorTorque = 0;
            RearRightWheel.motorTorque = 0;
            FrontLeftWheel.motorTorque = 0;
            FrontRightWheel.motorTorque = 0;
            RearLeftWheel.brakeTorque = decellarationSpeed;
            RearRightWheel.brakeTorque = decellarationSpeed;
            FrontLeftWheel.brakeTorque = decellarationSpeed;
            FrontRightWheel.brakeTorque = decellarationSpeed;
        }
    }

    /// <summary>
    /// Reads the saved controller value once at Start and hides the steering UI that the mode does
    /// not use. Value 3 shows the steering image but sets no drive flag, so currentsteer keeps
    /// whatever is written to it from outside. Unknown values change nothing.
    /// </summary>
    private void SetControl()
    {
        if (PlayerPrefs.GetInt("controller") == 1)
        {
            IsButtonDrive = true;
            IsAccelatorDrive = false;
            IsJoyStickDrive = false;

            steering.enabled = false;
            joystick.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("controller") == 2)
        {
            IsButtonDrive = false;
            IsAccelatorDrive = false;
            IsJoyStickDrive = true;
            steering.enabled = false;
            left.enabled = false;
            right.enabled = false;
        }
        else if (PlayerPrefs.GetInt("controller") == 3)
        {
            steering.enabled = true;
            IsButtonDrive = false;
            IsAccelatorDrive = false;
            IsJoyStickDrive = false;
            left.enabled = false;
            right.enabled = false;
            joystick.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("controller") == 4)
        {
            IsButtonDrive = false;
            IsAccelatorDrive = true;
            IsJoyStickDrive = false;
            steering.enabled = false;
            left.enabled = false;
            right.enabled = false;
            joystick.SetActive(false);
        }
    }

    /// <summary>
    /// playarea.GB equal to 1 drives forward and equal to 3 drives in reverse through the same
    /// pedal; any other value clears both flags.
    /// </summary>
    public void touchDownForword()
    {
        if (playarea.GB == 1)
        {
            forCheck = true;
        }
        else if (playarea.GB == 3)
        {
            revCheck = true;
        }
        else
        {
            forCheck = false;
            revCheck = false;
        }
    }

    /// <summary>
    /// Releasing the pedal clears both flags because touchDownForword may have set either one.
    /// </summary>
    public void touchUpForword()
    {
        forCheck = false;
        revCheck = false;
    }

    public void touchDownBack()
    {
        revCheck = true;
    }

    public void touchUpBack()
    {
        revCheck = false;
    }

    public void buttonRightUp()
    {
        rightCheck = false;
    }

    public void buttonRightDown()
    {
        rightCheck = true;
    }

    public void buttonLeftUp()
    {
        leftCheck = false;
    }

    public void buttonLeftDown()
    {
        leftCheck = true;
    }

    public void ResetMe()
    {
        transform.position = new Vector3(527.6f, 1.41f, 35f);
        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
    }

    public void braketordown()
    {
        brakedown = true;
    }

    public void braketorup()
    {
        brakedown = false;
    }

    /// <summary>
    /// Removes 10 m/s² along the direction of travel. In FixedUpdate, Time.deltaTime is the fixed
    /// step, so 0.02 s removes 0.2 m/s per step. A stopped car has a zero normalized velocity, so
    /// nothing changes.
    /// </summary>
    public void brakelog()
    {
        GetComponent<Rigidbody>().velocity -= GetComponent<Rigidbody>().velocity.normalized * 10f * Time.deltaTime;
    }

    private void coldetection()
    {
        // Fires only when every wheel reports a ground hit on a collider tagged PARK1 and hited is
        // still true. The && chain short-circuits, so a wheel in the air skips the tag reads that
        // depend on its hit.
        if (
            FrontLeftWheel.GetGroundHit(out WheelHitFL)
            && FrontRightWheel.GetGroundHit(out WheelHitFR)
            && RearLeftWheel.GetGroundHit(out WheelHitRL)
            && RearRightWheel.GetGroundHit(out WheelHitRR)
            && WheelHitFL.collider.gameObject.tag == "PARK1"
            && WheelHitFR.collider.gameObject.tag == "PARK1"
            && WheelHitRL.collider.gameObject.tag == "PARK1"
            && WheelHitRR.collider.gameObject.tag == "PARK1"
            && hited == true
        )
        {
            GameObject.Find("forSound").GetComponent<BGSound>().FireStop();

            // Freezing the rigidbody and turning off the main camera ends driving; the UI changes
            // below swap the driving controls for the water and nitro controls.
            carrigid.isKinematic = true;

            maincam.GetComponent<Camera>().enabled = false;

            GameObject policePosition = GameObject.Find("CheckPoint/Level" + PlayerPrefs.GetInt("ParkingPlace") + "/polpos");

            // Only the first parking after Start moves both vehicles to the polpos object under
            // the CheckPoint level named by ParkingPlace; setting startpos to 10 blocks later
            // moves.
            if (PlayerPrefs.GetInt("startpos") == 0)
            {
                FirePolice1.transform.position = policePosition.transform.position;
                FirePolice1.transform.rotation = policePosition.transform.rotation;

                FirePolice2.transform.position = policePosition.transform.position;
                FirePolice2.transform.rotation = policePosition.transform.rotation;
                PlayerPrefs.SetInt("startpos", 10);
            }

            // FirePolice2 starts active; WaterFlowClick and NitroClick then switch between the
            // two.
            FirePolice1.SetActive(false);
            FirePolice2.SetActive(true);

            GameObject.Find("forSound").GetComponent<BGSound>().WaterPlay();

            steering.enabled = false;
            joystick.SetActive(false);
            left.enabled = false;
            right.enabled = false;
            policejoy.SetActive(true);

            WaterImg.enabled = true;
            NitroImg.gameObject.SetActive(true);
            NitroImg.enabled = true;

            FireSoundImg.enabled = false;
            SironImg.enabled = false;
            CamImg.enabled = false;

            Brake.enabled = false;

            Acc.enabled = false;
            Gear.SetActive(false);

            // FindGameObjectWithTag returns a single object, so only one MapCam is hidden.
            GameObject.FindGameObjectWithTag("MapCam").SetActive(false);

            hited = false;
        }
    }

    /// <summary>
    /// Makes FirePolice2 the active vehicle; if it was hidden, it first takes FirePolice1's pose so
    /// the switch does not jump.
    /// </summary>
    public void WaterFlowClick()
    {
        if (FirePolice2.activeSelf)
        {
            FirePolice2.transform.position = FirePolice2.transform.position;
            FirePolice2.transform.rotation = FirePolice2.transform.rotation;
        }
        else
        {
            FirePolice2.transform.position = FirePolice1.transform.position;
            FirePolice2.transform.rotation = FirePolice1.transform.rotation;
        }

        FirePolice1.SetActive(false);
        FirePolice2.SetActive(true);
    }

    /// <summary>
    /// Inverse of WaterFlowClick: makes FirePolice1 active, copying FirePolice2's pose when
    /// FirePolice1 was hidden.
    /// </summary>
    public void NitroClick()
    {
        if (FirePolice1.activeSelf)
        {
            FirePolice1.transform.position = FirePolice1.transform.position;
            FirePolice1.transform.rotation = FirePolice1.transform.rotation;
        }
        else
        {
            FirePolice1.transform.position = FirePolice2.transform.position;
            FirePolice1.transform.rotation = FirePolice2.transform.rotation;
        }

        FirePolice2.SetActive(false);
        FirePolice1.SetActive(true);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Each FireSphere trigger adds one to NitroNo and shows the count on the playarea
        // component of the object named Camera. It then destroys the trigger's parent, so each
        // sphere is collected once.
        if (other.gameObject.tag == "FireSphere")
        {
            NitroNo++;
            GameObject.Find("Camera").GetComponent<playarea>().NitroText.text = NitroNo.ToString();
            Destroy(other.transform.parent.gameObject);
        }
    }
}
