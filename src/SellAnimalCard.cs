/// <summary>
/// Tells of an offer to buy animals from a pen and opens it; it applies while the offer stands.
/// </summary>
public class SellAnimalCard : Card
{
	public SellAnimalIncident incident;

	public SellAnimalCard(SellAnimalIncident incident) : base("sell", "OFFER FOR YOUR " + incident.penData.animalData.titlePlural.ToUpper() + "!", SimpleButtonColor.Green)
	{
		this.incident = incident;
	}

	protected override bool HandleTap()
	{
		Core.popupManager.ShowPopup(new SellAnimalPopup(incident));
		return false;
	}

	public override bool IsValid()
	{
		return Core.incidentManager.currentIncident == incident;
	}
}
