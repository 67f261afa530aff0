/// <summary>
/// Minimap cell for the office, helipad or entrance lot.
/// </summary>
public class GeneralPlot : Plot
{
	public GeneralPlot(LotData lotData, int index) : base(lotData, index)
	{
		AddChild(new FSprite(lotData is AdminLotData ? "Minimap/Office" : lotData is HelipadLotData ? "Minimap/Helipad" : "Minimap/Entrance"));
	}
}
