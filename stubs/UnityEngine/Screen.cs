// Stand-in for Unity's Screen: size in pixels, set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width;
		public static int height;
	}
}
