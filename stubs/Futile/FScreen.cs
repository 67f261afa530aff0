// Stand-in for Futile's FScreen: the screen size in pixels and in stage points.
using UnityEngine;

public class FScreen
{
	public float pixelWidth, pixelHeight, width, height, halfWidth, halfHeight;

	public FScreen(float displayScale)
	{
		pixelWidth = Screen.width;
		pixelHeight = Screen.height;
		width = pixelWidth / displayScale;
		height = pixelHeight / displayScale;
		halfWidth = width / 2;
		halfHeight = height / 2;
	}
}
