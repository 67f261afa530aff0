// Stand-in for Futile's FNode: a scene-graph node with a transform, stage membership, frame listeners and touch registration.
using System;
using UnityEngine;

public class FNode
{
	public float x, y, rotation, scaleX = 1, scaleY = 1, alpha = 1;
	public bool isVisible = true;
	internal FContainer _container;
	internal FStage _stage;
	internal int _depth;
	internal int _touchModes;
	internal Action[] _listeners = new Action[3];

	public FContainer container { get { return _container; } }
	public bool isOnStage { get { return _stage != null; } }
	// Drawing index on stage: later drawn nodes come first for touches.
	public int touchPriority { get { return _depth; } }
	public float scale { get { return scaleX; } set { scaleX = scaleY = value; } }

	public void SetPosition(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public void SetPosition(Vector2 position)
	{
		SetPosition(position.x, position.y);
	}

	public Vector2 GetPosition()
	{
		return new Vector2(x, y);
	}

	public void RemoveFromContainer()
	{
		if (_container != null) _container.RemoveChild(this);
	}

	// Rotation is in degrees, clockwise.
	Vector2 Rotate(float px, float py, float sign)
	{
		double r = sign * rotation * Math.PI / 180;
		float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
		return new Vector2(px * c - py * s, px * s + py * c);
	}

	public Vector2 LocalToGlobal(Vector2 local)
	{
		Vector2 p = Rotate(local.x * scaleX, local.y * scaleY, -1);
		p = new Vector2(p.x + x, p.y + y);
		return _container == null ? p : _container.LocalToGlobal(p);
	}

	public Vector2 GlobalToLocal(Vector2 global)
	{
		if (_container != null) global = _container.GlobalToLocal(global);
		Vector2 p = Rotate(global.x - x, global.y - y, 1);
		return new Vector2(p.x / scaleX, p.y / scaleY);
	}

	public Vector2 LocalToOther(Vector2 local, FNode other)
	{
		return other.GlobalToLocal(LocalToGlobal(local));
	}

	public Vector2 OtherToLocal(FNode other, Vector2 otherPosition)
	{
		return GlobalToLocal(other.LocalToGlobal(otherPosition));
	}

	public Vector2 GetLocalTouchPosition(FTouch touch)
	{
		return GlobalToLocal(touch.position);
	}

	public void ListenForUpdate(Action handler) { Listen(0, handler); }
	public void ListenForAfterUpdate(Action handler) { Listen(1, handler); }
	public void ListenForLateUpdate(Action handler) { Listen(2, handler); }
	public void RemoveListenForUpdate() { Listen(0, null); }

	void Listen(int kind, Action handler)
	{
		if (_stage != null) _stage.listeners[kind].Remove(this);
		_listeners[kind] = handler;
		if (_stage != null && handler != null) _stage.listeners[kind].Add(this);
	}

	public void EnableSingleTouch() { SetTouch(1, true); }
	public void EnableSmartTouch() { SetTouch(2, true); }
	public void EnableMultiTouch() { SetTouch(4, true); }

	void SetTouch(int mode, bool on)
	{
		_touchModes = on ? _touchModes | mode : _touchModes & ~mode;
		if (_stage == null) return;
		Futile.touchManager.Remove(this);
		Futile.touchManager.Add(this);
	}

	public virtual void HandleAddedToStage(FStage stage)
	{
		_stage = stage;
		for (int kind = 0; kind < 3; kind++)
		{
			if (_listeners[kind] != null) stage.listeners[kind].Add(this);
		}
		Futile.touchManager.Add(this);
	}

	public virtual void HandleRemovedFromStage()
	{
		for (int kind = 0; kind < 3; kind++) _stage.listeners[kind].Remove(this);
		Futile.touchManager.Remove(this);
		_stage = null;
	}

	internal virtual void Renumber(ref int depth)
	{
		_depth = depth++;
	}
}
