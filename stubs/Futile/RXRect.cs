// Stand-in for Futile's RXRect: a rect object that is changed in place and cloned.
using UnityEngine;

public class RXRect
{
	public float x;
	public float y;
	public float width;
	public float height;

	public RXRect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public RXRect Clone() => new RXRect(x, y, width, height);

	public bool Contains(Vector2 point) => point.x >= x && point.x <= x + width && point.y >= y && point.y <= y + height;
}
