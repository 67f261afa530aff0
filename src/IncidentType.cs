/// <summary>
/// Named values compared by reference, drawn from IncidentManager's stockpile to choose which
/// incident to build.
/// </summary>
public class IncidentType
{
	public static IncidentType SellAnimal = new IncidentType("SellAnimal");
	public static IncidentType MissingAnimal = new IncidentType("MissingAnimal");
	public static IncidentType HappyEvent = new IncidentType("HappyEvent");

	public string name;

	public IncidentType(string name)
	{
		this.name = name;
	}
}
