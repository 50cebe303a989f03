/*
 * Keeps one lazily created instance for the whole run, holding the ad identifiers and the Google
 * Mobile Ads banner and interstitial. Callers must assign the identifiers before InitializeAds,
 * because the banner and interstitial are built from them there. The show and hide methods then
 * act on those same objects. Leadbolt ads are instead set up and loaded again each time one is
 * requested.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using ChartboostSDK;
using GoogleMobileAds.Common;

public class AdsHandler  {
	
	static AdsHandler instance;
	
	public int ShowAdCounter = 0;
	public bool FirstTimeFlag = false;
	public string lcHeyzapAndAdmobScene;
	public string lcCbAndLBIntstlScene;
	public string lcLeadboltAlertScene;
	public string lcAdmobBanner;
	public string lcAdmobIntstl;
	public string lcLbAlert;
	public string lcLbIntstl;
	public bool  FirstSceneAdsShuffle=false;
	public bool FirstSceneAdsFlag = false;
	public bool LastSceneAdsShuffle=false;
	public bool LastSceneAdsFlag = false;
	public bool HeyzapAdsFlag = false;
	
	
	private AdsHandler()
	{  
		
	}
	
	public static AdsHandler Instance
	{
		get
		{
			if(instance==null)
			{
				instance = new AdsHandler();
			
			}
			return instance;
		}
	}
	
	private BannerView banner;
	public InterstitialAd interstitial;
	
	public bool AdmobAdsFlag = true;
	public void InitializeAds()
	{
       InitializeChartboost();
       InitializeAdmobBanner();
       InitializeAdmobInterstitial();
	}
	public void InitializeChartboost()
	{ 
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	public void ShowChartboost()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}
	public void InitializeAdmobBanner()
	{
		// Built from lcAdmobBanner, so that field must be set first; VisibleAdmob and HideAdmob
		// both need this banner to exist already.
		banner = new BannerView(lcAdmobBanner , AdSize.Banner, AdPosition.Top);
		banner.LoadAd(createAdRequest());
		banner.Show ();
	}
	public void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd(lcAdmobIntstl);
		interstitial.LoadAd(createAdRequest());

	}
	public void ShowAdmobInterstitial()
	{
		// Shows the ad loaded in InitializeAdmobInterstitial; nothing here requests another one
		// after it has been shown.
		interstitial.Show ();
	}
	AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.Build();
	}
	public void VisibleAdmob()
	{
		banner.Show ();
	}
	public void HideAdmob()
	{
		banner.Hide ();
	}
	
	public void ShowLeadboltAlert()
	{
		AdController.initAdWithSectionId(lcLbAlert, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
	public void ShowLeadboltInterstitial()
	{
		AdController.initAdWithSectionId(lcLbIntstl, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
}
