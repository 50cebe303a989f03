/*
 * Stand-in for the Chartboost SDK (ad services are not rebuilt): an interstitial is shown where one
 * was cached at that location, and prints what a player would see.
 */
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (cached.Contains(location))
				Console.WriteLine("ad: Chartboost interstitial shown");
		}
	}
}
