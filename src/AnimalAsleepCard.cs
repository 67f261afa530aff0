/// <summary>
/// Tells that a pen fell asleep; it applies while the pen sleeps.
/// </summary>
public class AnimalAsleepCard : Card
{
	public PenData penData;

	public AnimalAsleepCard(PenData penData)
	{
		this.penData = penData;
	}

	public override bool IsValid()
	{
		return penData.penMode == PenMode.Sleeping;
	}
}
