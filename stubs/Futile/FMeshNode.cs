// Stand-in for Futile's mesh nodes: a tintable, anchored rectangle of some size (nothing is drawn).
using UnityEngine;

public class FMeshNode : FNode
{
	public Color color = Color.white;
	public float anchorX = 0.5f, anchorY = 0.5f;
	protected float _width, _height;
	// True when setting width/height changes the size itself (sliced, repeated) rather than the scale.
	protected bool _resizes;

	public float width
	{
		get { return _width * scaleX; }
		set { if (_resizes) _width = value / scaleX; else scaleX = value / _width; }
	}

	public float height
	{
		get { return _height * scaleY; }
		set { if (_resizes) _height = value / scaleY; else scaleY = value / _height; }
	}

	public Rect localRect
	{
		get { return new Rect(-anchorX * _width, -anchorY * _height, _width, _height); }
	}

	public void SetAnchor(float x, float y)
	{
		anchorX = x;
		anchorY = y;
	}

	public void SetAnchor(Vector2 anchor)
	{
		SetAnchor(anchor.x, anchor.y);
	}

	public Vector2 GetAnchor()
	{
		return new Vector2(anchorX, anchorY);
	}
}
