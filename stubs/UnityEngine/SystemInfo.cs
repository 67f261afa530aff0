// Stand-in for Unity's SystemInfo: the host is no particular device.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public const string deviceModel = "Console Host";
	}
}
