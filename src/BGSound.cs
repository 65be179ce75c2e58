using UnityEngine;

/// <summary>
/// The sounds on "forSound": the button click, the water and nitro jets and the fire.
/// </summary>
public class BGSound : MonoBehaviour
{
	public AudioSource Click;
	public AudioSource Water;
	public AudioSource Nitro;
	public AudioSource Fire;
	public void BTEffect()
	{
		Click.Play ();
	}
	public void WaterPlay()
	{
		Water.Play ();
	}
	public void WaterStop()
	{
		Water.Stop ();
	}
	public void NitroStop()
	{
		Nitro.Stop ();
	}
	public void FireStop()
	{
		Fire.Stop ();
	}
}
