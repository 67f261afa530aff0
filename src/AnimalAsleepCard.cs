/// <summary>
/// Tells that a pen fell asleep and goes to it; it applies while the pen is in the zoo and asleep.
/// </summary>
public class AnimalAsleepCard : Card
{
	public PenData penData;

	public AnimalAsleepCard(PenData penData) : base("asleep" + penData.slug, penData.animalData.titlePlural.ToUpper() + " ASLEEP!", SimpleButtonColor.Blue)
	{
		this.penData = penData;
	}

	protected override bool HandleTap()
	{
		GoToLot(lotData => lotData is PenLotData && ((PenLotData)lotData).penData == penData);
		return false;
	}

	public override bool IsValid()
	{
		return penData.penMode == PenMode.Sleeping && Core.zooData.penDatas.Contains(penData);
	}
}
