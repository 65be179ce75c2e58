// Stand-in for Google's mobile ads plug-in (GoogleMobileAds.Api): no network; an ad loads at once
// and the viewer closes each interstitial as soon as it is shown.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId)
			{
				return this;
			}

			public Builder AddKeyword (string keyword)
			{
				return this;
			}

			public Builder SetGender (Gender gender)
			{
				return this;
			}

			public Builder SetBirthday (DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment)
			{
				return this;
			}

			public Builder AddExtra (string key, string value)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	// What banners and interstitials share: their events and loading.
	public class AdView
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
		protected bool loaded;

		public void LoadAd (AdRequest request)
		{
			// Loading succeeds at once and raises AdLoaded inside the call, with no request made.
			// The real plug-in loads over the network and reports later, possibly through
			// AdFailedToLoad, which this stub never raises.
			loaded = true;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		// The viewer opens the ad and closes it at once.
		protected void View ()
		{
			AdOpened?.Invoke (this, EventArgs.Empty);
			AdClosing?.Invoke (this, EventArgs.Empty);
			AdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView
	{
		string position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position.ToString ().ToUpperInvariant ();
		}

		public void Show ()
		{
			Console.WriteLine ("banner " + position + " shown");
		}

		public void Hide ()
		{
			Console.WriteLine ("banner " + position + " hidden");
		}

		public void Destroy ()
		{
			Console.WriteLine ("banner " + position + " destroyed");
		}
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd (string adUnitId)
		{
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			Console.WriteLine ("interstitial shown");
			View ();
		}

		public void Destroy ()
		{
			loaded = false;
		}
	}
}
