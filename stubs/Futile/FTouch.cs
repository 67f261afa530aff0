// Stand-in for Futile's FTouch: one touch, its position in stage points.
using UnityEngine;

public struct FTouch
{
	public int touchIndex;
	public Vector2 position;
	public TouchPhase phase;
}
