/*
 * Pushes the identifiers set on this component into the shared AdsHandler when the scene starts,
 * and has the handler set up its ad networks once per run. The static methods pass show requests
 * to that handler and log each call.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

	public string AdmobBanner = string.Empty;
	public string AdmobIntstl = string.Empty;
	public string LbAlert = string.Empty;
	public string LbIntstl = string.Empty;

	private void Start()
	{

		AdsHandler.Instance.lcAdmobBanner = AdmobBanner;
		AdsHandler.Instance.lcAdmobIntstl = AdmobIntstl;
		AdsHandler.Instance.lcLbAlert = LbAlert;
		AdsHandler.Instance.lcLbIntstl = LbIntstl;

		// The flag lives on the singleton, so later scenes with this component refresh the
		// identifiers without building a second banner or interstitial.
		if (!AdsHandler.Instance.FirstTimeFlag) 
		{
			AdsHandler.Instance.InitializeAds();
			AdsHandler.Instance.FirstTimeFlag = true;
		}

	}


	public static void  showChartboost()
	{
		AdsHandler.Instance.ShowChartboost ();
		Debug.Log ("Show Chartboost Called!");
	}

	public static void  ShowAdmobInterstitial()
	{
		Debug.Log("Show Admob Interstitial Called!");
		AdsHandler.Instance.ShowAdmobInterstitial();
	}

	public static void  showLeadboltAlert()
	{
		AdsHandler.Instance.ShowLeadboltAlert ();
		Debug.Log ("Show LeadboltAlert Called!");
	}

	public static void  ShowLeadboltInterstitial()
	{
		Debug.Log("Show LeadboltInterstitial Called!");
		AdsHandler.Instance.ShowLeadboltInterstitial();
	}

}
