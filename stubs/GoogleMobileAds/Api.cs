// Stand-in for the Google Mobile Ads plugin: no network. A loaded ad is ready at once, an interstitial
// is closed as soon as it shows, and each step prints a line saying so.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("Ad: banner loaded");
		}

		public void Show()
		{
			Console.WriteLine("Ad: banner shown");
		}

		public void Hide()
		{
			Console.WriteLine("Ad: banner hidden");
		}

		public void Destroy()
		{
			Console.WriteLine("Ad: banner destroyed");
		}
	}

	public class InterstitialAd
	{
		private bool isLoaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			isLoaded = true;
			Console.WriteLine("Ad: interstitial loaded");
		}

		public bool IsLoaded()
		{
			return isLoaded;
		}

		public void Show()
		{
			Console.WriteLine("Ad: interstitial shown and closed");
			isLoaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			Console.WriteLine("Ad: interstitial destroyed");
		}
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}
}
