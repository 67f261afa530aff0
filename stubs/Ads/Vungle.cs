// Stand-in for the Vungle video-ad plug-in, not the real service: a video is always available and is watched to the end.
using System;

public static class Vungle
{
	const double VIDEO_LENGTH = 15;

	public static event Action<double, double> onAdViewedEvent;

	public static void init(string androidAppId, string iosAppId)
	{
	}

	public static bool isAdvertAvailable()
	{
		return true;
	}

	public static void displayIncentivizedAdvert(bool showCloseButton, string user)
	{
		onAdViewedEvent?.Invoke(VIDEO_LENGTH, VIDEO_LENGTH);
	}
}
