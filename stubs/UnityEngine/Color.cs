// Stand-in for Unity's Color: components 0..1, not clamped.
namespace UnityEngine
{
	public struct Color
	{
		public static readonly Color white = new Color(1, 1, 1);
		public static readonly Color black = new Color(0, 0, 0);
		public static readonly Color yellow = new Color(1, 0.92f, 0.016f);
		public static readonly Color red = new Color(1, 0, 0);
		public static readonly Color green = new Color(0, 1, 0);
		public static readonly Color blue = new Color(0, 0, 1);
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public static Color operator +(Color c, Color d)
		{
			return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
		}
	}
}
