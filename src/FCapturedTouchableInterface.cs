/// <summary>
/// Exposes a read-only integer touch priority for objects that capture touches.
/// </summary>
public interface FCapturedTouchableInterface
{
	int touchPriority
	{
		get;
	}
}
