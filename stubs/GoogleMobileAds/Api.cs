// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): every request loads, every ad shown is watched to the end; it pays nothing itself.
using System;
using System.Reflection;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		// A loaded banner is on screen until hidden.
		public void LoadAd(AdRequest request)
		{
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
			Engine.Output("ad: banner shown");
		}

		// A destroyed banner is gone for good: showing it again shows nothing.
		bool destroyed;
		public void Show() { if (!destroyed) Engine.Output("ad: banner shown"); }
		public void Hide() { Engine.Output("ad: banner hidden"); }
		public void Destroy() { destroyed = true; Engine.Output("ad: banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		// An ad is shown once; it is opened, then closed.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Engine.Output("ad: interstitial shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		// A fresh world (Engine.Reset) is a fresh start of the app: the handlers added before are gone.
		static RewardBasedVideoAd() { Engine.ResetHooks.Add(typeof(RewardBasedVideoAd).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); }
		static void ResetState() { instance = null; }

		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (instance == null) instance = new RewardBasedVideoAd();
				return instance;
			}
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		// Watched to the end: opened, started, rewarded (the reward carries no amount), closed.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Engine.Output("ad: rewarded video shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward { Type = string.Empty, Amount = 0 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
