/// <summary>
/// Minimap cell for a garden lot.
/// </summary>
public class GardenPlot : Plot
{
	public GardenPlot(GardenLotData lotData, int index) : base(lotData, index)
	{
	}
}
