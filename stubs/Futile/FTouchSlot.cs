// Stand-in for Futile's FTouchSlot: the state of one finger over frames and the touchable that owns it.
using UnityEngine;

public class FTouchSlot
{
	public bool doesHaveTouch, didJustBegin, didJustMove, didJustEnd, didJustCancel, wasArtificiallyCanceled;
	public FTouch touch;
	public FCapturedTouchableInterface touchable;
	bool _isOver;

	internal void StartFrame()
	{
		if (_isOver)
		{
			doesHaveTouch = _isOver = false;
			touchable = null;
		}
		didJustBegin = didJustMove = didJustEnd = didJustCancel = false;
	}

	internal void Take(FTouch touch)
	{
		this.touch = touch;
		doesHaveTouch = true;
		didJustBegin = touch.phase == TouchPhase.Began;
		didJustMove = touch.phase == TouchPhase.Moved;
		didJustEnd = touch.phase == TouchPhase.Ended;
		didJustCancel = touch.phase == TouchPhase.Canceled;
		_isOver = didJustEnd || didJustCancel;
		if (didJustBegin)
		{
			wasArtificiallyCanceled = false;
			touchable = null;
		}
		else if (touchable != null) Send(touchable, touch);
	}

	// Tells the owner the touch is cancelled; the finger stays tracked but nobody owns it.
	public void Cancel()
	{
		FTouch canceled = touch;
		canceled.phase = TouchPhase.Canceled;
		if (touchable != null) Send(touchable, canceled);
		touchable = null;
		didJustCancel = wasArtificiallyCanceled = true;
	}

	internal static bool Send(FCapturedTouchableInterface target, FTouch touch)
	{
		FSingleTouchableInterface single = target as FSingleTouchableInterface;
		FSmartTouchableInterface smart = target as FSmartTouchableInterface;
		int index = touch.touchIndex;
		switch (touch.phase)
		{
			case TouchPhase.Began:
				return single != null ? single.HandleSingleTouchBegan(touch) : smart.HandleSmartTouchBegan(index, touch);
			case TouchPhase.Moved:
				if (single != null) single.HandleSingleTouchMoved(touch); else smart.HandleSmartTouchMoved(index, touch);
				break;
			case TouchPhase.Ended:
				if (single != null) single.HandleSingleTouchEnded(touch); else smart.HandleSmartTouchEnded(index, touch);
				break;
			default:
				if (single != null) single.HandleSingleTouchCanceled(touch); else smart.HandleSmartTouchCanceled(index, touch);
				break;
		}
		return false;
	}
}
