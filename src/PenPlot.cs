/// <summary>
/// Minimap cell for a pen lot.
/// </summary>
public class PenPlot : Plot
{
	public PenPlot(PenLotData lotData, int index) : base(lotData, index)
	{
	}
}
