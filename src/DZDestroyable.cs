/// <summary>
/// Contract for objects that can be torn down by one parameterless Destroy call.
/// </summary>
public interface DZDestroyable
{
	void Destroy();
}
