// Stand-in for Futile's FScreen: the screen size in stage points.
using UnityEngine;

public class FScreen
{
	public float width, height;

	public FScreen(float displayScale)
	{
		width = Screen.width / displayScale;
		height = Screen.height / displayScale;
	}
}
