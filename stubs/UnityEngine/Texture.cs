// Stand-in for Unity's Texture: nothing is drawn, only the filter mode is kept.
namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear }

	public class Texture : Object
	{
		public FilterMode filterMode = FilterMode.Bilinear;
	}
}
