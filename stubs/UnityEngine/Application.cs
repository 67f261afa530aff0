// Stand-in for Unity's Application: the data folder is set by the host; this is never the editor.
namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath;
		public const bool isEditor = false;
	}
}
