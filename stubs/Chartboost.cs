// Stand-in for the Chartboost ads SDK (ChartboostSDK), written for this project from its callers: no
// ad network is reached. Nothing is cached at start; caching an interstitial makes one ready at its
// location, and showing it prints a line and uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation MainMenu = new CBLocation ("MainMenu");
		public static readonly CBLocation Static = new CBLocation ("Static");
		public static readonly CBLocation GameLoopEnd = new CBLocation ("GameLoopEnd");
		readonly string name;

		CBLocation (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static bool hasInterstitial (CBLocation location)
		{
			return cached.Contains (location);
		}

		public static void cacheInterstitial (CBLocation location)
		{
			cached.Add (location);
		}

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Remove (location))
				Console.WriteLine ("ad: Chartboost interstitial at " + location);
		}
	}
}
