/// <summary>
/// Base of the bus game's cars; their lane moves each one every frame through Advance.
/// </summary>
public class FunkyEntity : FContainer
{
	public virtual void Advance()
	{
	}
}
