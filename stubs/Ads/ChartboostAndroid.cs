// Stand-in for the Chartboost interstitial-ad plug-in, not the real service: each interstitial asked for is noted.
using System.Collections.Generic;

public enum CBLocation
{
	HomeScreen
}

public static class ChartboostAndroid
{
	public static List<CBLocation> shownInterstitials = new List<CBLocation>();

	public static void showInterstitial(CBLocation location)
	{
		shownInterstitials.Add(location);
	}
}
