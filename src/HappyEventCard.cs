/// <summary>
/// Tells of a happy event in a pen, which pays the incident's coins.
/// </summary>
public class HappyEventCard : Card
{
	public HappyEventIncident incident;

	public HappyEventCard(HappyEventIncident incident)
	{
		this.incident = incident;
	}
}
