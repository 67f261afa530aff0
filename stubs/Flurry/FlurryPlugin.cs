// Stand-in for the Flurry analytics plug-in, not the real service: each event is noted.
using System.Collections.Generic;

public class FlurryPlugin
{
	public static FlurryPlugin instance = new FlurryPlugin();

	public List<string> loggedEvents = new List<string>();

	public void StartSession(string apiKey)
	{
	}

	public void LogEvent(string eventName, string paramName, string paramValue)
	{
		loggedEvents.Add(eventName + " " + paramName + "=" + paramValue);
	}
}
