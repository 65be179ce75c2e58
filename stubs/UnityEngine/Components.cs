// Stand-in for the Unity engine's components that the scripts use: no physics, rendering, sound or
// particles. They keep the values the scripts set; sounds and animations are printed.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
	}

	public class Canvas : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class Animation : Behaviour
	{
		public void Play (string animation)
		{
			Console.WriteLine ("animation " + name + " " + animation);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound " + name + " playing");
		}

		public void Stop ()
		{
			isPlaying = false;
			Console.WriteLine ("sound " + name + " stopped");
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	// There is no physics: the wheel stands on the collider the host puts under it.
	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		public float rpm;
		public Collider ground;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class EllipsoidParticleEmitter : Component
	{
		public float minEmission;
		public float maxEmission;
	}
}
