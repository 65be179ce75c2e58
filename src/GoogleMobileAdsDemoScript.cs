/*
 * Keeps one ad object alive across scenes and serves a bottom banner, a top banner made on demand
 * and two interstitials through the Google Mobile Ads API. Awake keeps a single instance, Start
 * builds and loads the bottom banner and both interstitials, and the public show and hide methods
 * are called from UI and other scripts such as GameOver. Every interstitial closing, closed or
 * leave-app event destroys both interstitials and requests new ones, so a fresh ad is loading for
 * the next show. The banner events only log.
 */
using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour 
{
	/// <summary>
	/// Set by the first Awake; Instance returns null before then.
	/// </summary>
	private static GoogleMobileAdsDemoScript instance = null;
	
	
	public static GoogleMobileAdsDemoScript Instance {
		get
		{
			return instance;
		}
	}
	
	private BannerView bannerView;
	private BannerView bannerViewTop;
	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;
	
	
	void Start()
	{
		RequestBanner();
		RequestInterstitial();
		RequestInterstitialVideo();
		
	}

	void Awake()
	{
		// A copy that arrives with a later scene load destroys itself, so the first instance, kept
		// alive by DontDestroyOnLoad, stays the only one.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	public void RateUsLink()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.firefightergame");
	}
	public void MoreGamesLink()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Zenrofen+Studios");
	}
	
	public void showB()
	{
		// bannerView is created in Start, so this must not run before Start.
		bannerView.Show ();
	}
	public void showBT()
	{
		// Destroys the top banner shown before, builds and loads a fresh one, then shows it.
		if (bannerViewTop != null)
		{
			bannerViewTop.Destroy ();
		}
		RequestBannertop();
		bannerViewTop.Show ();
	}
	public void HideBT()
	{
		// bannerViewTop exists only after showBT has run at least once.
		bannerViewTop.Hide ();
	}
	
	public void HideBannerAds()
	{
		bannerView.Hide ();
	}
	
	public void showI()
	{
		ShowInterstitial ();
	}
	public void showIV()
	{
		ShowInterstitialVideo ();
	}
	IEnumerator DisplatIntersial()
	{
		yield return new WaitForSeconds (2.0f);
	}
	IEnumerator DisplatIntersialVideo()
	{
		yield return new WaitForSeconds (2.0f);
	}


	
	private void RequestInterstitialVideo()
	{
		// Uses the same unit id and handlers as the plain interstitial, so closing either ad
		// rebuilds both.
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		this.interstitialVideo = new InterstitialAd(adUnitId);
		this.interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		this.interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitialVideo.AdOpened += HandleInterstitialOpened;
		this.interstitialVideo.AdClosing +=HandleInterstitialClosing;
		this.interstitialVideo.AdClosed += HandleInterstitialClosed;
		this.interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;
		
		//Start AdRequest
		this.interstitialVideo.LoadAd(createAdRequest());
	}
	
	
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		// SmartBanner spans the screen width, anchored at the bottom.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		this.bannerView.AdLoaded += HandleAdLoaded;
		this.bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		this.bannerView.AdOpened += HandleAdOpened;
		this.bannerView.AdClosing += HandleAdClosing;
		this.bannerView.AdClosed += HandleAdClosed;
		this.bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		//Start AdRequest
		this.bannerView.LoadAd(createAdRequest());
	}
	private void RequestBannertop()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		// Same setup as the bottom banner but anchored at the top; showBT calls this again each
		// time.
		this.bannerViewTop = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		this.bannerViewTop.AdLoaded += HandleAdLoaded;
		this.bannerViewTop.AdFailedToLoad += HandleAdFailedToLoad;
		this.bannerViewTop.AdOpened += HandleAdOpened;
		this.bannerViewTop.AdClosing += HandleAdClosing;
		this.bannerViewTop.AdClosed += HandleAdClosed;
		this.bannerViewTop.AdLeftApplication += HandleAdLeftApplication;
		
		//Start AdRequest
		this.bannerViewTop.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		this.interstitial = new InterstitialAd(adUnitId);
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += HandleInterstitialOpened;
		this.interstitial.AdClosing +=HandleInterstitialClosing;
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		//Start AdRequest
		
		
		
		
		
		this.interstitial.LoadAd(createAdRequest());
	}
	
	private AdRequest createAdRequest()
	{
		// A new request is built for each load, registering test devices so they receive test ads,
		// plus a keyword and targeting extras.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // My test device.
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	
	private void ShowInterstitial()
	{
		// If nothing has loaded yet, the call only logs and the chance to show passes; nothing
		// retries.
		if (interstitial.IsLoaded()) 
		{
			interstitial.Show();
		}
		else 
		{
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}
	private void ShowInterstitialVideo()
	{
		if (interstitialVideo.IsLoaded()) 
		{
			interstitialVideo.Show();
		}
		else 
		{
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}
	
	#region Banner callback handlers
	
	/// <summary>
	/// The banner events only log to the console.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "+ args.Message);
	}	
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");

		// When ChooseTruck is 1, closing the ad unlocks the second truck and hides the lock alert
		// on the main camera's choosecar; the key is then set to a value other than 1 so this runs
		// once.
		if(PlayerPrefs.GetInt("ChooseTruck") == 1)
		{
			PlayerPrefs.SetInt("UnlockTruck_2",1);
			GameObject.Find("Main Camera").GetComponent<choosecar>().LockAlert.enabled = false;
			PlayerPrefs.SetInt("ChooseTruck",12345);
		}
		// Destroy releases the current ads before new ones are requested and loaded.
		interstitial.Destroy();
		interstitialVideo.Destroy();
		RequestInterstitial();
		RequestInterstitialVideo();
		
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		// Rebuilds both interstitials the same way as the closing handler, without the truck
		// unlock.
		interstitial.Destroy();
		interstitialVideo.Destroy();
		RequestInterstitial();
		RequestInterstitialVideo();
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
		// Leaving the app through an ad also rebuilds both interstitials.
		interstitial.Destroy();
		interstitialVideo.Destroy();

		RequestInterstitial();
		RequestInterstitialVideo();
	}
	#endregion
	
	
	
	

}
