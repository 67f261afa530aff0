/// <summary>
/// Tells of one escaped animal, hiding in the incident's end pen number index: while that pen's lot
/// is built the animal hides in it, and a tap goes there and tells the story. It applies until the
/// animal is found.
/// </summary>
public class MissingAnimalCard : Card
{
	public MissingAnimalIncident incident;
	public PenData penData;
	public AnimalEntity animalEntity;

	private PenLot _penLot;

	public MissingAnimalCard(MissingAnimalIncident incident, int index) : base("missing" + index, "FIND THE " + incident.startPen.animalData.title.ToUpper() + "!", SimpleButtonColor.Red)
	{
		this.incident = incident;
		penData = incident.endPens[index];
		ListenForLateUpdate(HideAnimal);
	}

	private void HideAnimal()
	{
		if (ZooSection.instance == null) return;
		PenLot penLot = ZooSection.instance.GetVisiblePenLots().Find(lot => lot.lotData.penData == penData);
		if (penLot != null && penLot != _penLot) {
			_penLot = penLot;
			animalEntity = penLot.AddAnimal(incident.startPen.animalData, RXRandom.Range(40f, 120f));
			animalEntity.MarkMissing(penData);
		}
	}

	protected override bool HandleTap()
	{
		GoToLot(lotData => lotData is PenLotData && ((PenLotData)lotData).penData == penData);
		incident.ShowCardPopup();
		return false;
	}

	public override bool IsValid()
	{
		return Core.incidentManager.currentIncident == incident && incident.endPens.Contains(penData);
	}
}
