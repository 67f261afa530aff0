// Stand-in for Unity's Input: the host puts a frame's touches here for that frame only.
namespace UnityEngine
{
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}
}
