using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Runs a level on the object "Camera", beside GameOver: the gear the pedal reads, the seconds left,
/// the nitro count, and the fires put out, which finish the level.
/// </summary>
public class playarea : MonoBehaviour
{
	// 1 drives forward and 3 reverses when the pedal is pressed; anything else leaves the truck idle.
	public static int GB;
	public int TimeS;
	public Text NitroText;
	// How many fires this level has, set by the scene.
	public int Flames;
	private int flamesOut;
	void Start () 
	{
		TimeS = GetComponent<GameOver> ().scoreL;
		StartCoroutine ("GoTimer");
	}
	// Called by the gear buttons.
	public void SetGear(int gear)
	{
		GB = gear;
	}
	IEnumerator GoTimer()
	{
		while (TimeS > 0) 
		{
			yield return new WaitForSeconds (1.0f);
			TimeS = TimeS - 1;
		}
	}
	// Called once per fire put out. The last one unlocks the next level, when the level played was
	// the last one unlocked, and ends the level.
	public void CountFlames()
	{
		flamesOut = flamesOut + 1;
		if (flamesOut >= Flames) 
		{
			int level = PlayerPrefs.GetInt ("ParkingPlace");
			if (level == PlayerPrefs.GetInt ("unlockLevel") && level < 20) 
			{
				PlayerPrefs.SetInt ("unlockLevel", level + 1);
			}
			GetComponent<GameOver> ().gameover ();
		}
	}
}
