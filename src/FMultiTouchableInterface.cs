/// <summary>
/// Receives the whole array of current touches in one call.
/// </summary>
public interface FMultiTouchableInterface
{
	void HandleMultiTouch(FTouch[] touches); 
}
