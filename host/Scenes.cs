// The four scenes, as the editor's scene files would hold them: the objects, names, tags and field
// values the scripts look up. Art is a blank Texture where a field needs one.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Must run before Engine.Load, which builds a scene only when its name is in this table; an
	/// unknown name leaves only the kept objects.
	/// </summary>
	public static void Register ()
	{
		Engine.scenes["choosecar"] = ChooseCar;
		Engine.scenes["chooselevel"] = ChooseLevel;
		Engine.scenes["loading"] = Loading;
		Engine.scenes["playarea"] = PlayArea;
	}

	/// <summary>
	/// The object is made at the world origin before its parent is set, and the parent setter keeps
	/// world position. So under a parent at (5, 0, 0), the child's local position becomes (-5, 0,
	/// 0).
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject (name) { tag = tag };
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// A new object of that name carrying one component of type T; the caller gets the component,
	/// not the object.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new()
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	// In every scene: the sounds, and the ads (a later copy removes itself).
	static void Common ()
	{
		GameObject sound = Obj ("forSound");
		BGSound bg = sound.AddComponent<BGSound> ();
		bg.Click = Add<AudioSource> ("Click", sound);
		bg.Water = Add<AudioSource> ("Water", sound);
		bg.Nitro = Add<AudioSource> ("Nitro", sound);
		bg.Fire = Add<AudioSource> ("Fire", sound);
		// Fire alone is already playing when the scene is built.
		bg.Fire.Play ();
		Obj ("Add").AddComponent<GoogleMobileAdsDemoScript> ();
	}

	static void ChooseCar ()
	{
		Common ();
		choosecar menu = Obj ("Main Camera").AddComponent<choosecar> ();
		menu.car = new[] { Obj ("Truck1"), Obj ("Truck2") };
		menu.LockAlert = Add<Canvas> ("LockAlert");
		// LockImg is a child of LockAlert, so its path is "LockAlert/LockImg", and Find reaches it
		// only while LockAlert is active.
		menu.LockImg = Add<Button> ("LockImg", menu.LockAlert.gameObject);
	}

	static void ChooseLevel ()
	{
		Common ();
		chooselevel menu = Obj ("LevelMenu").AddComponent<chooselevel> ();
		menu.Panel1 = Add<Animation> ("Panel1");
		menu.Panel2 = Add<Animation> ("Panel2");
		menu.lvl_bt = new Button[20];
		menu.StarImg = new RawImage[20];
		menu.LockImg = new RawImage[20];
		for (int i = 0; i < 20; i++)
		{
			// Levels 1 to 10 go under Panel1 and 11 to 20 under Panel2: i = 12 gives "Level13"
			// under Panel2. Each button has the children "Stars" and "Lock".
			menu.lvl_bt[i] = Add<Button> ("Level" + (i + 1), (i < 10 ? menu.Panel1 : menu.Panel2).gameObject);
			menu.StarImg[i] = Add<RawImage> ("Stars", menu.lvl_bt[i].gameObject);
			menu.LockImg[i] = Add<RawImage> ("Lock", menu.lvl_bt[i].gameObject);
		}
		// Four textures named "0 stars" to "3 stars", so the name Show prints tells which one is
		// in use.
		menu.StarSetImg = Enumerable.Range (0, 4).Select (i => new Texture { name = i + " stars" }).ToArray ();
		menu.Left = Add<Button> ("Left");
		menu.Right = Add<Button> ("Right");
	}

	static void Loading ()
	{
		Common ();
		LoadingCanvas canvas = Obj ("LoadingCanvas").AddComponent<LoadingCanvas> ();
		canvas.LevelSCR = Add<Image> ("Bar", canvas.gameObject);
		canvas.countertxt = Add<Text> ("Percent", canvas.gameObject);
	}

	static WheelCollider Wheel (string name, GameObject truck, Collider road)
	{
		WheelCollider wheel = Add<WheelCollider> (name, truck);
		// Every wheel starts on Road; the host's ground command can swap it.
		wheel.ground = road;
		return wheel;
	}

	static GameObject Emitter (string name, GameObject fire)
	{
		EllipsoidParticleEmitter emitter = Add<EllipsoidParticleEmitter> (name, fire);
		emitter.minEmission = 0.05f;
		emitter.maxEmission = 0.05f;
		return emitter.gameObject;
	}

	static void PlayArea ()
	{
		Common ();
		GameObject cam = Obj ("Camera");
		cam.AddComponent<Camera> ();
		playarea level = cam.AddComponent<playarea> ();
		// One fire, so the first CountFlames ends the level.
		level.Flames = 1;
		level.NitroText = Add<Text> ("NitroText", cam);
		GameOver over = cam.AddComponent<GameOver> ();
		// playarea copies scoreL into TimeS at Start: 100 seconds, which is 5000 frames of 0.02 s.
		over.scoreL = 100;
		over.starscore = 100;
		over.levelcompleted = Add<Canvas> ("LevelCompleted", cam);
		over.AreaIsSafeNowAlert = Add<Canvas> ("AreaIsSafeNow", cam);
		over.RateUSAlert = Add<Canvas> ("RateUs", cam);
		over.LevelCompletedMoney = Add<Text> ("Money", over.levelcompleted.gameObject);
		over.LevelCompletedTotalMoney = Add<Text> ("TotalMoney", over.levelcompleted.gameObject);
		over.LevelCompletedTime = Add<Text> ("Time", over.levelcompleted.gameObject);

		Collider road = Add<Collider> ("Road");
		Obj ("Parking", null, "PARK1").AddComponent<Collider> ();
		GameObject truck = Obj ("Truck");
		carcontroller car = truck.AddComponent<carcontroller> ();
		car.rb = truck.AddComponent<Rigidbody> ();
		// Both fields hold the same Rigidbody.
		car.carrigid = car.rb;
		car.centerOFMass = new Vector3 (0, -0.5f, 0);
		car.FrontLeftWheel = Wheel ("FrontLeft", truck, road);
		car.FrontRightWheel = Wheel ("FrontRight", truck, road);
		car.RearLeftWheel = Wheel ("RearLeft", truck, road);
		car.RearRightWheel = Wheel ("RearRight", truck, road);
		car.maincam = cam;
		GameObject ui = Obj ("Controls");
		car.steering = Add<RawImage> ("Steering", ui);
		car.left = Add<RawImage> ("Left", ui);
		car.right = Add<RawImage> ("Right", ui);
		car.WaterImg = Add<RawImage> ("WaterImg", ui);
		car.NitroImg = Add<RawImage> ("NitroImg", ui);
		car.CamImg = Add<RawImage> ("CamImg", ui);
		car.SironImg = Add<RawImage> ("SironImg", ui);
		car.FireSoundImg = Add<RawImage> ("FireSoundImg", ui);
		car.Acc = Add<RawImage> ("Acc", ui);
		car.Brake = Add<RawImage> ("Brake", ui);
		car.Gear = Obj ("Gear", ui);
		car.joystick = Obj ("Joystick", ui);
		car.JoyStickValue = Obj ("Knob", car.joystick).transform;
		car.policejoy = Obj ("PoliceJoy", ui);
		// Inactive from the start, so Find and FindGameObjectWithTag skip it and its children
		// until SetActive(true). The same holds for FirePolice1 and FirePolice2 and the tagged
		// Nitro and WaterFlow under them.
		car.policejoy.SetActive (false);
		car.FirePolice1 = Obj ("FirePolice1");
		Obj ("Nitro", car.FirePolice1, "Nitro");
		car.FirePolice1.SetActive (false);
		car.FirePolice2 = Obj ("FirePolice2");
		Obj ("WaterFlow", car.FirePolice2, "WaterFlow");
		car.FirePolice2.SetActive (false);
		GameObject siren = Obj ("Siren", truck);
		siren.AddComponent<MeshRenderer> ();
		materalflux flux = siren.AddComponent<materalflux> ();
		flux.flashing = true;
		flux.colorFlux = true;
		flux.colors = new[] { Color.red, Color.blue };
		Obj ("Gun", truck).AddComponent<gunRotation> ();
		// Placed only after its children were added. They were made at the origin under a truck at
		// the origin, so their local positions are zero and they now move with it. Had the truck
		// been placed first, the parent setter would have left them at the world origin.
		truck.transform.position = new Vector3 (527.6f, 1.41f, 35f);

		GameObject checkPoint = Obj ("CheckPoint");
		for (int i = 1; i <= 20; i++)
		{
			// Each level's spot is CheckPoint/LevelN/polpos at (100 + 10N, 1, 200): Level 3 gives
			// (130, 1, 200).
			Obj ("polpos", Obj ("Level" + i, checkPoint)).transform.position = new Vector3 (100 + 10 * i, 1, 200);
		}
		MapCamera map = Obj ("MapCam", null, "MapCam").AddComponent<MapCamera> ();
		map.MapCam = map.gameObject.AddComponent<Camera> ();
		// Both entries are the one truck.
		map.UserCar = new[] { truck.transform, truck.transform };
		map.MyWidth = 0.2f;
		map.XX = 0.78f;
		map.YY = 0.6f;

		particledestroy fire = Obj ("BigFire").AddComponent<particledestroy> ();
		fire.outercore = Emitter ("OuterCore", fire.gameObject);
		fire.innercore = Emitter ("InnerCore", fire.gameObject);
		fire.smoke = Emitter ("Smoke", fire.gameObject);
		Obj ("FireSphere", Obj ("NitroPickup"), "FireSphere").AddComponent<Collider> ();
		GameObject path = Obj ("ResetPath");
		path.AddComponent<Resetpoints> ();
		for (int i = 1; i <= 3; i++)
		{
			// Point1 to Point3 sit at x 510, 520 and 530 along z = 35, the truck's starting line.
			Obj ("Point" + i, path).transform.position = new Vector3 (500 + 10 * i, 1, 35);
		}
		Obj ("FreeCamera").AddComponent<KeyboardMover> ();
	}
}
