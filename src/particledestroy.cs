/*
 * Lets particles put out a fire built from three ellipsoid emitters. Each collision lowers the min
 * and max emission of all three. Once all six values are at or below zero, it calls CountFlames on
 * the playarea component of the object named Camera, one time only.
 */
using UnityEngine;

public class particledestroy : MonoBehaviour {
	
	public GameObject outercore, innercore,smoke;
	/// <summary>
	/// A one-shot guard: once cleared, the fire will not report again even though the emission
	/// values stay at zero or below.
	/// </summary>
	public bool LevelCompleted = true;
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
		if(outercore.GetComponent<EllipsoidParticleEmitter>().minEmission <=0 &&
		   outercore.GetComponent<EllipsoidParticleEmitter>().maxEmission <=0 &&
		   innercore.GetComponent<EllipsoidParticleEmitter>().minEmission <=0 &&
		   innercore.GetComponent<EllipsoidParticleEmitter>().maxEmission <=0 &&
		   smoke.GetComponent<EllipsoidParticleEmitter>().minEmission <=0 &&
		   smoke.GetComponent<EllipsoidParticleEmitter>().maxEmission <=0
		   && LevelCompleted==true)
		{
			GameObject.Find("Camera").GetComponent<playarea>().CountFlames();
			LevelCompleted=false;
		}
	}
	
	void OnParticleCollision(GameObject other)
	{
		// Water lowers each value by 0.01 per call and Nitro by 0.02; for example, an emission of
		// 1 needs about 100 water calls or 50 nitro calls to reach zero.
		if(other.tag=="WaterFlow")
		{
			// Values keep falling below zero with further hits, which still satisfies the <=0
			// check in Update.
			outercore.GetComponent<EllipsoidParticleEmitter>().minEmission-=0.01f;
			outercore.GetComponent<EllipsoidParticleEmitter>().maxEmission-=0.01f;
			
			innercore.GetComponent<EllipsoidParticleEmitter>().minEmission-=0.01f;
			innercore.GetComponent<EllipsoidParticleEmitter>().maxEmission-=0.01f;
			
			smoke.GetComponent<EllipsoidParticleEmitter>().minEmission-=0.01f;
			smoke.GetComponent<EllipsoidParticleEmitter>().maxEmission-=0.01f;
		}
		if(other.tag=="Nitro")
		{
			outercore.GetComponent<EllipsoidParticleEmitter>().minEmission-=0.02f;
			outercore.GetComponent<EllipsoidParticleEmitter>().maxEmission-=0.02f;
			
			innercore.GetComponent<EllipsoidParticleEmitter>().minEmission-=0.02f;
			innercore.GetComponent<EllipsoidParticleEmitter>().maxEmission-=0.02f;
			
			smoke.GetComponent<EllipsoidParticleEmitter>().minEmission-=0.02f;
			smoke.GetComponent<EllipsoidParticleEmitter>().maxEmission-=0.02f;
		}
	}
	
}
