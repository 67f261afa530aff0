/// <summary>
/// Tells of one escaped animal, hiding in the incident's end pen number index.
/// </summary>
public class MissingAnimalCard : Card
{
	public MissingAnimalIncident incident;
	public int index;

	public MissingAnimalCard(MissingAnimalIncident incident, int index)
	{
		this.incident = incident;
		this.index = index;
	}
}
