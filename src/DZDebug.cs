using UnityEngine;

/// <summary>
/// The game's log line, sent to the engine's log.
/// </summary>
public class DZDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
