// A label the host found on screen: its text and the stage point of its centre.
namespace UnityEngine
{
	public class HostLabel
	{
		public string text;
		public float x;
		public float y;
	}
}
