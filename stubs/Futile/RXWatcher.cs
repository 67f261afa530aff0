// Stand-in for Futile's RXWatcher (a debug inspector): it only notes what it is given.
using System.Collections.Generic;

public static class RXWatcher
{
	public static List<object> watched = new List<object>();

	public static void Watch(object target) => watched.Add(target);
}
