// Stand-in for Futile's RXColor: colours from 0xRRGGBB numbers.
using UnityEngine;

public static class RXColor
{
	public static Color GetColorFromHex(uint hex) => new Color((hex >> 16 & 0xFF) / 255f, (hex >> 8 & 0xFF) / 255f, (hex & 0xFF) / 255f, 1f);
}
