/// <summary>
/// Base of the zoo's notification cards. IsValid says whether the card still applies.
/// </summary>
public class Card : FContainer
{
	public virtual bool IsValid()
	{
		return true;
	}
}
