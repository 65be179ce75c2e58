/*
 * Runs a level-select screen whose progress is kept in PlayerPrefs. Start writes first-run
 * defaults once, then hides the lock image and sets the star texture for each unlocked level. Each
 * LevelN handler runs only if "unlockLevel" is at least N. It then saves N to "ParkingPlace" and
 * disables that level's button while re-enabling the other nineteen, so the disabled button marks
 * the current choice. next1 and previous1 switch between two animated panels using PLR, then
 * DisableButton blocks both arrows for a second. letsgo and gotochoosecar play a click sound and
 * load another scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class chooselevel : MonoBehaviour {

	public Button[] lvl_bt; 
	public RawImage[] StarImg;
	public Texture[] StarSetImg;
	public RawImage[] LockImg;
	public Animation Panel1;
	public Animation Panel2;
	/// <summary>
	/// Panel state: 0 at start and after the Right animations, 1 after the Left animations.
	/// </summary>
	int PLR;
	public Button Left;
	public Button Right;

	// Use this for initialization
	void Start () 
	{
		// GetInt gives 0 for a missing key, so this block runs only until the marker value 100 has
		// been written.
		if (PlayerPrefs.GetInt ("123456") == 0) 
		{
			PlayerPrefs.SetInt ("ForRateUs", 3);
			// With one level unlocked, setLockTexture and setStars touch only index 0.
			PlayerPrefs.SetInt ("unlockLevel", 1);
			PlayerPrefs.SetInt ("123456", 100);
		}
		setLockTexture();
		setStars();
	}

	void BTSound()
	{
		// A value of 0, or a missing key, means sound is on; the effect plays through the BGSound
		// component on the object named forSound.
		int Mute=PlayerPrefs.GetInt("sound1");
		if(Mute==0)
		{		
			GameObject.Find("forSound").GetComponent<BGSound>().BTEffect();
		}
	}
	void setLockTexture()
	{
		int Unlock=PlayerPrefs.GetInt("unlockLevel");
		// Unlocks count from 1, so indices 0 to Unlock-1 are cleared; unlockLevel must not exceed
		// the length of LockImg.
		for(int i=0;i<Unlock;i++)
		{
			LockImg[i].enabled=false;
		}
	}
	void setStars()
	{
		int unlock = PlayerPrefs.GetInt ("unlockLevel");
		for (int i=0; i<unlock; i++) 
		{
			// Star keys are 1-based, so index 0 reads "StarScore1"; the score is used directly as
			// an index and must be within StarSetImg, with a missing key selecting StarSetImg[0].
			int score=PlayerPrefs.GetInt("StarScore"+(i+1));
			StarImg[i].texture=StarSetImg[score];
		}
	}

	public void letsgo()
	{
		BTSound();
		Application.LoadLevel("loading");
	}
	public void gotochoosecar()
	{
		BTSound();
		Application.LoadLevel("choosecar");
	}

	public void next1()
	{
		BTSound ();
		// Both arrows only flip the state: from 0 they play the Left clips and set 1, otherwise
		// the Right clips and set 0.
		if(PLR==0)
		{	
			Panel1.Play ("Panel1Left");	
			Panel2.Play ("Panel2Left");
			PLR=1;
		}
		else
		{
			Panel1.Play ("Panel1Right");	
			Panel2.Play ("Panel2Right");
			PLR=0;
		}
		// Started by name; the coroutine locks the arrows while the panels move.
		StartCoroutine("DisableButton");
	}
	public void previous1()
	{
		BTSound ();
		if(PLR==1)
		{
			Panel2.Play ("Panel2Right");
			Panel1.Play ("Panel1Right");	
			PLR=0;
		}
		else
		{
			Panel2.Play ("Panel2Left");
			Panel1.Play ("Panel1Left");	
			PLR=1;
		}
		StartCoroutine("DisableButton");
	}

	/// <summary>
	/// Waits one second of scaled time, so the arrows stay locked while Time.timeScale is 0.
	/// </summary>
	IEnumerator DisableButton()
	{
		Left.interactable = false;
		Right.interactable = false;
		
		yield return new WaitForSeconds(1.0f);
		
		Left.interactable = true;
		Right.interactable = true;
		StopCoroutine("DisableButton");
	}

	
	/// <summary>
	/// Level1 has no unlock check: it saves ParkingPlace 1 and disables button 0 as the current
	/// choice while enabling buttons 1 to 19.
	/// </summary>
	public void Level1()
	{
		BTSound ();
		PlayerPrefs.SetInt("ParkingPlace",1);
		// Save writes the choice to disk immediately rather than waiting for the application to
		// quit.
		PlayerPrefs.Save ();
		lvl_bt [0].interactable = false;
		for(int i=1;i<20;i++)
		{
			lvl_bt[i].interactable=true;
		}
		
	}
	
	/// <summary>
	/// From Level2 on, a click on a locked level only plays the sound; for example, with
	/// unlockLevel 1 this handler changes nothing.
	/// </summary>
	public void Level2()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=2)
		{
			PlayerPrefs.SetInt("ParkingPlace",2);
			PlayerPrefs.Save ();
			lvl_bt [1].interactable = false;
			lvl_bt [0].interactable = true;
			
			for(int j=2;j<20;j++)
			{
				lvl_bt[j].interactable=true;
			}
		}
	}
	
	public void Level3()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=3)
		{
			PlayerPrefs.SetInt("ParkingPlace",3);
			PlayerPrefs.Save ();
			lvl_bt [1].interactable = true;
			lvl_bt [0].interactable = true;
			lvl_bt [2].interactable = false;
			
			for(int j=3;j<20;j++)
			{
				lvl_bt[j].interactable=true;
			}
		}
	}
	
	public void Level4()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=4)
		{
			PlayerPrefs.SetInt("ParkingPlace",4);
			PlayerPrefs.Save ();
			lvl_bt [1].interactable = true;
			lvl_bt [0].interactable = true;
			lvl_bt [2].interactable = true;
			lvl_bt [3].interactable = false;
			
			for(int j=4;j<20;j++)
			{
				lvl_bt[j].interactable=true;
			}
		}
	}
	
	public void Level5()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=5)
		{
			PlayerPrefs.SetInt("ParkingPlace",5);
			PlayerPrefs.Save ();
			// From Level5 on, two loops re-enable the buttons on either side of index N-1; for
			// Level7 that disables 6 and enables 0 to 5 and 7 to 19.
			lvl_bt [4].interactable = false;
			for(int j=0;j<4;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=5;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level6()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=6)
		{
			PlayerPrefs.SetInt("ParkingPlace",6);
			PlayerPrefs.Save ();
			lvl_bt [5].interactable = false;
			for(int j=0;j<5;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=6;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level7()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=7)
		{
			PlayerPrefs.SetInt("ParkingPlace",7);
			PlayerPrefs.Save ();
			lvl_bt [6].interactable = false;
			for(int j=0;j<6;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=7;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level8()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=8)
		{
			PlayerPrefs.SetInt("ParkingPlace",8);
			PlayerPrefs.Save ();
			lvl_bt [7].interactable = false;
			for(int j=0;j<7;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=8;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level9()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=9)
		{
			PlayerPrefs.SetInt("ParkingPlace",9);
			PlayerPrefs.Save ();
			lvl_bt [8].interactable = false;
			for(int j=0;j<8;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=9;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level10()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=10)
		{
			PlayerPrefs.SetInt("ParkingPlace",10);
			PlayerPrefs.Save ();
			lvl_bt [9].interactable = false;
			for(int j=0;j<9;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=10;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level11()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=11)
		{
			PlayerPrefs.SetInt("ParkingPlace",11);
			PlayerPrefs.Save ();
			lvl_bt [10].interactable = false;
			for(int j=0;j<10;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=11;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	public void Level12()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=12)
		{
			PlayerPrefs.SetInt("ParkingPlace",12);
			PlayerPrefs.Save ();
			lvl_bt [11].interactable = false;
			for(int j=0;j<11;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=12;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level13()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=13)
		{
			PlayerPrefs.SetInt("ParkingPlace",13);
			PlayerPrefs.Save ();
			lvl_bt [12].interactable = false;
			for(int j=0;j<12;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=13;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level14()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=14)
		{
			PlayerPrefs.SetInt("ParkingPlace",14);
			PlayerPrefs.Save ();
			lvl_bt [13].interactable = false;
			for(int j=0;j<13;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=14;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level15()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=15)
		{
			PlayerPrefs.SetInt("ParkingPlace",15);
			PlayerPrefs.Save ();
			lvl_bt [14].interactable = false;
			for(int j=0;j<14;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=15;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level16()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=16)
		{
			PlayerPrefs.SetInt("ParkingPlace",16);
			PlayerPrefs.Save ();
			lvl_bt [15].interactable = false;
			for(int j=0;j<15;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=16;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level17()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=17)
		{
			PlayerPrefs.SetInt("ParkingPlace",17);
			PlayerPrefs.Save ();
			lvl_bt [16].interactable = false;
			for(int j=0;j<16;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=17;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level18()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=18)
		{
			PlayerPrefs.SetInt("ParkingPlace",18);
			PlayerPrefs.Save ();
			lvl_bt [17].interactable = false;
			for(int j=0;j<17;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=18;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	public void Level19()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=19)
		{
			PlayerPrefs.SetInt("ParkingPlace",19);
			PlayerPrefs.Save ();
			lvl_bt [18].interactable = false;
			for(int j=0;j<18;j++)
			{
				lvl_bt[j].interactable=true;
			}
			
			for(int k=19;k<20;k++)
			{
				lvl_bt[k].interactable=true;
			}
		}
	}
	
	/// <summary>
	/// Index 19 is the last button, so only the lower loop is needed.
	/// </summary>
	public void Level20()
	{
		BTSound();
		int i;
		i=PlayerPrefs.GetInt("unlockLevel");
		if(i>=20)
		{
			PlayerPrefs.SetInt("ParkingPlace",20);
			PlayerPrefs.Save ();
			lvl_bt [19].interactable = false;
			for(int j=0;j<19;j++)
			{
				lvl_bt[j].interactable=true;
			}
		}
	}
}
