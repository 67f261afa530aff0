/// <summary>
/// The lot of one pen, where its animals hop in an entity area.
/// </summary>
public class PenLot : Lot
{
	public new PenLotData lotData;

	private EntityArea _entityArea;

	public PenLot(PenLotData lotData, int index) : base(lotData, index)
	{
		this.lotData = lotData;
		AddChild(_entityArea = new EntityArea());
		_entityArea.x = Config.LOT_X;
		_entityArea.y = Config.LOT_Y;
	}

	public void AddAnimal(AnimalData animalData, float startY)
	{
		_entityArea.AddEntity(new AnimalEntity(animalData, _entityArea, Config.LOT_WIDTH / 2f, startY));
	}
}
