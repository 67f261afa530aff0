/// <summary>
/// Single-touch handler; touchPriority comes from FCapturedTouchableInterface.
/// </summary>
public interface FSingleTouchableInterface : FCapturedTouchableInterface
{
	//returns true if the touch is accepted
	bool HandleSingleTouchBegan(FTouch touch);
	void HandleSingleTouchMoved(FTouch touch);
	void HandleSingleTouchEnded(FTouch touch);
	void HandleSingleTouchCanceled(FTouch touch);
	
}
