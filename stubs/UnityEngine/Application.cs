// Stand-in for Unity's Application: the data folder is set by the host; this is never the editor; an opened URL is only noted.
namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath;
		public const bool isEditor = false;
		public static string openedURL;

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}
}
