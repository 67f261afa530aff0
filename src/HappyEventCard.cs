/// <summary>
/// Tells of a happy event in a pen; the tap pays the incident's coins and ends it.
/// </summary>
public class HappyEventCard : Card
{
	public HappyEventIncident incident;

	public HappyEventCard(HappyEventIncident incident) : base("happy", "HAPPY " + incident.penData.animalData.titlePlural.ToUpper() + "!", SimpleButtonColor.Pink)
	{
		this.incident = incident;
	}

	protected override bool HandleTap()
	{
		Core.accountant.ModifyCoins(incident.coins, "HappyEvent");
		incident.End();
		AlertPopup popup = new AlertPopup("Happy Event!", "Your " + incident.penData.animalData.titlePlural + " put on\na show! The visitors\nloved it and gave you\n" + DZUtils.Commafy(incident.coins.ToString()) + " coins!", 120, false);
		popup.needsCoinsLabel = true;
		Core.popupManager.ShowPopup(popup);
		return true;
	}

	public override bool IsValid()
	{
		return Core.incidentManager.currentIncident == incident;
	}
}
