// Stand-in for Unity's Time: the host advances it by 1/60 s (scaled by timeScale) each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static int frameCount;
		public static float timeScale = 1f;
	}
}
