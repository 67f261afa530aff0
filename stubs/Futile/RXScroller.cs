// Stand-in for Futile's RXScroller: a 1D scroll position dragged by touch, with momentum, friction
// and a spring back into its bounds. Dragging toward larger touch values lowers the position.
using UnityEngine;

public class RXScroller
{
	public float boundsMin;
	public float boundsMax;
	public bool isDragging;
	// Speed kept per frame while coasting inside the bounds, and while outside them.
	public float WEAK_FRICTION = 0.9f;
	public float STRONG_FRICTION = 0.7f;

	private float _pos;
	private float _speed;
	private float _lastPos;
	private float _dragStartPos;
	private float _dragStartTouch;

	public RXScroller(float pos, float boundsMin, float boundsMax)
	{
		_pos = _lastPos = pos;
		this.boundsMin = boundsMin;
		this.boundsMax = boundsMax;
	}

	public float GetPos() => _pos;

	public void SetPos(float pos)
	{
		_pos = _lastPos = pos;
		_speed = 0f;
	}

	public void BeginDrag(float touchPos)
	{
		isDragging = true;
		_dragStartTouch = touchPos;
		_dragStartPos = _lastPos = _pos;
		_speed = 0f;
	}

	// Past the bounds the content follows the finger at half the rate.
	public void UpdateDrag(float touchPos)
	{
		float pos = _dragStartPos - (touchPos - _dragStartTouch);
		float inside = Clamp(pos);
		_pos = inside + (pos - inside) * 0.5f;
	}

	public void EndDrag(float touchPos)
	{
		if (isDragging) UpdateDrag(touchPos);
		isDragging = false;
	}

	public void CancelDrag()
	{
		isDragging = false;
		_speed = 0f;
	}

	// Call once a frame; true while the position moves (always while dragging).
	public bool Update()
	{
		if (isDragging)
		{
			// The release speed is the drag's recent movement per frame, smoothed over frames.
			_speed = (_speed + _pos - _lastPos) * 0.5f;
			_lastPos = _pos;
			return true;
		}
		float oldPos = _pos;
		float back = Clamp(_pos) - _pos;
		_speed *= back == 0f ? WEAK_FRICTION : STRONG_FRICTION;
		_pos += _speed + back * 0.2f;
		if (Mathf.Abs(_speed) < 0.01f && Mathf.Abs(back) < 0.05f)
		{
			_speed = 0f;
			_pos = Clamp(_pos);
		}
		return _pos != oldPos;
	}

	private float Clamp(float pos) => Mathf.Max(boundsMin, Mathf.Min(boundsMax, pos));
}
