/*
 * Ends a level. gameover stops the sounds and the playarea timer, turns the seconds used into
 * money and a 1 to 3 star rating saved in PlayerPrefs, then starts GameCompleted. That coroutine
 * flashes an alert, opens the results canvas and starts three counters for time, earned money and
 * total money. Each counter sets its flag when done, and Update waits for all three before it
 * shows an interstitial video.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
	public Text LevelCompletedMoney;
	public Text LevelCompletedTotalMoney;
	public Text LevelCompletedTime;
	public Canvas levelcompleted;
	public Canvas AreaIsSafeNowAlert;
	public Canvas RateUSAlert;
	private int scoresecond;
	public int starscore;
	private int tTime;
	bool timeCounted;
	bool moneyCounted;
	bool totalMoneyCounted;
	private int scoreMoney;
	public int scoreL;
	/// <summary>
	/// Total money as it stood when the scene started, so the total counter animates from the old
	/// sum up to the new one.
	/// </summary>
	private int LTM;
	void Start () 
	{
		levelcompleted.enabled = false;
		AreaIsSafeNowAlert.enabled = false;
		RateUSAlert.enabled = false;
		LTM = PlayerPrefs.GetInt ("LevelTotalMoney");
	}
	// Update is called once per frame
	void Update () 
	{
		if (timeCounted && moneyCounted && totalMoneyCounted) 
		{
			GameObject.Find ("Add").GetComponent <GoogleMobileAdsDemoScript>().showIV ();
			// The flags are cleared right after the ad call so the ad is requested once per level
			// end.
			timeCounted = false;
			moneyCounted = false;
			totalMoneyCounted = false;
		}
	}
	public void gameover()
	{
		BGSound sound = GameObject.Find ("forSound").GetComponent<BGSound> ();
		sound.WaterStop ();
		sound.NitroStop ();
		sound.FireStop ();
		GetComponent<playarea>().StopCoroutine("GoTimer");
		// With scoreL 120 and TimeS 30, scoresecond is 90 and the money below is (int)(90*2.34) =
		// 210; at TimeS of 1 or less scoreMoney keeps its prior value, 0 on first use.
		scoresecond = scoreL - GetComponent<playarea>().TimeS;
		int level = PlayerPrefs.GetInt("ParkingPlace");
		if(GetComponent<playarea>().TimeS > 1)
			{
				 scoreMoney = (int) (scoresecond*2.34f);
			 }

		int TM = PlayerPrefs.GetInt("LevelTotalMoney");
		TM = TM + scoreMoney;
		PlayerPrefs.SetInt("LevelTotalMoney",TM);

		// With starscore 100, up to 50 seconds earns 3 stars, up to 75 earns 2, and more earns 1;
		// the per-level best is only ever raised, while Stars keeps this run's count.
		int starscoretwopart = (starscore / 2);
		int starscorefourpart = starscoretwopart / 2;
		if(scoresecond <= starscoretwopart)
		{
			if(PlayerPrefs.GetInt("StarScore"+level) < 3)
			{
				PlayerPrefs.SetInt("StarScore"+level,3);	
			}
			PlayerPrefs.SetInt("Stars",3);
		
		}
		else if(scoresecond <= (starscoretwopart + starscorefourpart))
		{
			if(PlayerPrefs.GetInt("StarScore"+level) < 2)
			{
				PlayerPrefs.SetInt("StarScore"+level,2);	
			}
			PlayerPrefs.SetInt("Stars",2);
		}
		else 
		{
			if(PlayerPrefs.GetInt("StarScore"+level) < 1)
			{
				PlayerPrefs.SetInt("StarScore"+level,1);	
			}
			PlayerPrefs.SetInt("Stars",1);
		}

		StartCoroutine ("GameCompleted");
		
	}
	IEnumerator GameCompleted()
	{
		AreaIsSafeNowAlert.enabled = true;
		yield return new WaitForSeconds (2.0f);
		AreaIsSafeNowAlert.enabled = false;
		StartCoroutine("LevelCompletedTimer");
		StartCoroutine("LevelCompletedMoneyTimer");
		StartCoroutine("LevelCompletedTotalMoneyTimer");
		levelcompleted.enabled = true;
		// RateClick reads as 0 until it is set, so until then the rate prompt is checked one
		// second after the results appear.
		if (PlayerPrefs.GetInt ("RateClick") == 0) 
		{
			yield return new WaitForSeconds (1.0f);
			rateUsFunction();
		}
		StopCoroutine("GameCompleted");
	}
	void rateUsFunction()
	{
		int unlocked = PlayerPrefs.GetInt ("unlockLevel");
		int rateUsLevel = PlayerPrefs.GetInt ("ForRateUs");
		// ForRateUs defaults to 0, so the first check passes; each time the prompt shows, the
		// threshold moves three unlocked levels further.
		if (unlocked >= rateUsLevel) 
		{
			levelcompleted.enabled = false;
			RateUSAlert.enabled = true;
			PlayerPrefs.SetInt ("ForRateUs",rateUsLevel+3);
		}
	}
	IEnumerator LevelCompletedTimer()
	{
		// Minutes tick every 0.1 s, then seconds every 0.01 s; 90 shows 00: and 01:, then 01:00 up
		// to 01:30.
		int minutes = scoresecond / 60; int seconds = scoresecond % 60;
		
		for(int i=0;i<=minutes;i++)
		{
			yield return new WaitForSeconds(0.1f);
			LevelCompletedTime.text =  i.ToString("00")+":";
			
		}
		for(int j=0;j<=seconds;j++)
		{
			yield return new WaitForSeconds(0.01f);
			LevelCompletedTime.text =  minutes.ToString("00") + ":" +j.ToString("00");
			
		}
		timeCounted = true;
		
		StopCoroutine("LevelCompletedTimer");
	}
	IEnumerator LevelCompletedMoneyTimer()
	{
		for(int i=0;i<=scoreMoney;i++)
		{
			yield return new WaitForSeconds(0.01f);
			LevelCompletedMoney.text = i.ToString();
			// With the loop's own increment each step adds 112, so 300 shows 0, 112, 224, then the
			// exact 300 after the loop.
			i = i+111;
		}
		LevelCompletedMoney.text = scoreMoney.ToString();
		moneyCounted = true;
		StopCoroutine("LevelCompletedMoneyTimer");
	}
	IEnumerator LevelCompletedTotalMoneyTimer()
	{
		int realTM = PlayerPrefs.GetInt("LevelTotalMoney");
		for(int i = LTM; i <= realTM;i++)
		{
			yield return new WaitForSeconds(0.01f);
			LevelCompletedTotalMoney.text = i.ToString();
			// Steps by 6 from the cached start total; the line after the loop writes the exact
			// final sum.
			i = i + 5;
		}
		LevelCompletedTotalMoney.text = realTM.ToString();
		totalMoneyCounted = true;
		StopCoroutine("LevelCompletedTotalMoneyTimer");
	}
}
