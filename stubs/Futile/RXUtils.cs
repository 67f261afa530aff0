// Stand-in for Futile's RXUtils: small helpers for colours and rects.
using UnityEngine;

public static class RXUtils
{
	public static Color GetColorFromHex(uint hex) => RXColor.GetColorFromHex(hex);

	public static Rect CloneWithExpansion(this Rect rect, float expansion) => new Rect(rect.x - expansion, rect.y - expansion, rect.width + expansion * 2f, rect.height + expansion * 2f);
}
