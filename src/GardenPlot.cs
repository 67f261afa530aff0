/// <summary>
/// Minimap cell for a garden lot: the region's ground with a statue.
/// </summary>
public class GardenPlot : Plot
{
	public GardenPlot(GardenLotData lotData, int index) : base(lotData, index)
	{
		FSprite bg = new FSprite("Minimap/Plot");
		bg.color = lotData.region.theme.bgColor;
		AddChild(bg);
		AddChild(new FSprite("Minimap/Garden"));
	}
}
