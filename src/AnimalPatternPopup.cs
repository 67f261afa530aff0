/// <summary>
/// Shows an animal's token pattern.
/// </summary>
public class AnimalPatternPopup : AlertPopup
{
	public AnimalPatternPopup(AnimalData animal) : base(animal.GetAnimalTitle(), "Its pattern covers\n" + animal.tokenPattern.count + " tiles.", 120, false)
	{
	}
}
