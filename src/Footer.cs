/// <summary>
/// Base of the strip shown under the active lot. Subclasses fill it and override Destroy.
/// </summary>
public class Footer : FContainer
{
	public Footer(LotData lotData)
	{
	}

	public virtual void Destroy()
	{
	}
}
