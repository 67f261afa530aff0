/// <summary>
/// Tells of an offer to buy animals from a pen.
/// </summary>
public class SellAnimalCard : Card
{
	public SellAnimalIncident incident;

	public SellAnimalCard(SellAnimalIncident incident)
	{
		this.incident = incident;
	}
}
