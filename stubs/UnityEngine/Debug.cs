// Stand-in for Unity's Debug: log lines go to standard error, away from the host's command output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
