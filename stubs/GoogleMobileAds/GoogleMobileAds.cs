// Stand-in for the Google Mobile Ads plug-in (an ad network), with no network: LoadAd makes an ad
// loaded at once, and Show logs it through the engine stand-in's log and raises the show events.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public class AdSize
	{
		readonly string kind;

		AdSize (string kind) { this.kind = kind; }

		public static readonly AdSize Banner = new AdSize ("Banner"), IABBanner = new AdSize ("IABBanner"),
			Leaderboard = new AdSize ("Leaderboard"), MediumRectangle = new AdSize ("MediumRectangle"), SmartBanner = new AdSize ("SmartBanner");

		public override string ToString () { return kind; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId) { return this; }
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	// What the three kinds of ad share.
	public abstract class Ad
	{
		readonly string kind;
		protected string adUnitId;
		protected bool loaded;

		protected Ad (string kind, string adUnitId)
		{
			this.kind = kind;
			this.adUnitId = adUnitId;
		}

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		// Once shown, the ad must be loaded again.
		public virtual void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log (kind + " shown: " + adUnitId);
			if (OnAdOpening != null)
				OnAdOpening (this, EventArgs.Empty);
			Shown ();
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}

		protected virtual void Shown () { }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId) : base ("Interstitial", adUnitId) { }
	}

	public class BannerView : Ad
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adSize + " banner", adUnitId) { }

		// A banner stays up until it is destroyed.
		public override void Show ()
		{
			if (loaded)
				Debug.Log ("Banner shown: " + adUnitId);
		}

		public void Destroy () { loaded = false; }
	}

	public class RewardBasedVideoAd : Ad
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();

		RewardBasedVideoAd () : base ("Rewarded video", "") { }

		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			LoadAd (request);
		}

		protected override void Shown ()
		{
			if (OnAdStarted != null)
				OnAdStarted (this, EventArgs.Empty);
			if (OnAdRewarded != null)
				OnAdRewarded (this, new Reward { Type = "reward", Amount = 1 });
		}
	}
}

// Named by DMAD's using directive only.
namespace GoogleMobileAds.Common
{
}
