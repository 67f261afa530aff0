// Stand-in for Futile's FTouchManager: turns the engine's touches into FTouches and hands them to touchables on stage.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FTouchManager
{
	FTouchSlot[] _slots = new FTouchSlot[12];
	List<FNode> _touchables = new List<FNode>();

	public FTouchManager()
	{
		for (int i = 0; i < _slots.Length; i++) _slots[i] = new FTouchSlot();
	}

	public FTouchSlot GetTouchSlot(int index)
	{
		return _slots[index];
	}

	internal void Add(FNode node)
	{
		if (node._touchModes != 0 && !_touchables.Contains(node)) _touchables.Add(node);
	}

	internal void Remove(FNode node)
	{
		_touchables.Remove(node);
		foreach (FTouchSlot slot in _slots)
		{
			if (slot.touchable == node) slot.touchable = null;
		}
	}

	public void Update()
	{
		foreach (FTouchSlot slot in _slots) slot.StartFrame();
		// Only Input.touches are read here, so mouse clicks make no touches, unlike Futile, whose
		// touch manager can also turn the mouse into a touch.
		Touch[] rawTouches = Input.touches;
		if (rawTouches.Length == 0) return;

		int depth = 0;
		Futile.stage.Renumber(ref depth);
		FNode[] nodes = _touchables.OrderByDescending(node => node._depth).ToArray();
		FTouch[] touches = new FTouch[rawTouches.Length];
		for (int i = 0; i < rawTouches.Length; i++)
		{
			Touch raw = rawTouches[i];
			FTouch touch = touches[i] = new FTouch
			{
				touchIndex = raw.fingerId,
				phase = raw.phase,
				position = new Vector2((raw.position.x - Screen.width * 0.5f) / Futile.displayScale, (raw.position.y - Screen.height * 0.5f) / Futile.displayScale)
			};
			FTouchSlot slot = _slots[raw.fingerId];
			slot.Take(touch);
			if (!slot.didJustBegin) continue;
			foreach (FNode node in nodes)
			{
				if ((node._touchModes & 3) != 0 && node._stage != null && FTouchSlot.Send((FCapturedTouchableInterface)node, touch))
				{
					slot.touchable = (FCapturedTouchableInterface)node;
					break;
				}
			}
		}
		foreach (FNode node in nodes)
		{
			if ((node._touchModes & 4) != 0 && node._stage != null) ((FMultiTouchableInterface)node).HandleMultiTouch(touches);
		}
	}
}
