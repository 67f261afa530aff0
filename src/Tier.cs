/// <summary>
/// A zoo size: its name ("SMALL" shows as "SMALL ZOO"), the animals it needs and its achievement.
/// </summary>
public class Tier
{
	public string name;
	public int numAnimals;
	public string achievementId;

	public Tier(string name, int numAnimals, string achievementId)
	{
		this.name = name;
		this.numAnimals = numAnimals;
		this.achievementId = achievementId;
	}
}
