/// <summary>
/// Adds began, moved, ended and canceled handlers to the captured-touch priority, each given a
/// touch index; only began returns a result.
/// </summary>
public interface FSmartTouchableInterface : FCapturedTouchableInterface
{
	bool HandleSmartTouchBegan(int touchIndex, FTouch touch);
	void HandleSmartTouchMoved(int touchIndex, FTouch touch);
	void HandleSmartTouchEnded(int touchIndex, FTouch touch);
	void HandleSmartTouchCanceled(int touchIndex, FTouch touch);
}
