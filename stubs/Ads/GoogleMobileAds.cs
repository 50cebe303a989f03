/*
 * Stand-in for the Google Mobile Ads SDK (ad services are not rebuilt): a banner and an
 * interstitial that print what a player would see. An interstitial shows a loaded ad once.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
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

	public enum AdPosition { Top }

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show()
		{
			Console.WriteLine("ad: AdMob banner shown at the " + position.ToString().ToLowerInvariant());
		}

		public void Hide()
		{
			Console.WriteLine("ad: AdMob banner hidden");
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine("ad: AdMob interstitial shown");
		}
	}
}

namespace GoogleMobileAds.iOS
{
}

namespace GoogleMobileAds.Common
{
}
