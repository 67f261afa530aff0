/// <summary>
/// Lot data for the zoo's entrance; makes its lot view and footer.
/// </summary>
public class EntranceLotData : LotData
{
	public override Lot CreateLot(int index)
	{
		return new EntranceLot(this, index);
	}

	public override Footer CreateFooter()
	{
		return new EntranceLotFooter(this);
	}
}
