/// <summary>
/// Lot data for one pen; makes its lot view and footer.
/// </summary>
public class PenLotData : LotData
{
	public PenData penData;

	public PenLotData(PenData penData)
	{
		this.penData = penData;
	}

	public override Lot CreateLot(int index)
	{
		return new PenLot(this, index);
	}

	public override Footer CreateFooter()
	{
		return new PenLotFooter(this);
	}
}
