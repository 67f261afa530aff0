using UnityEngine;

/// <summary>
/// Minimap cell for a pen lot: the region's ground with the pen's animal, tinted as the pen sleeps
/// or dances.
/// </summary>
public class PenPlot : Plot
{
	private PenData _penData;
	private FSprite _animalSprite;

	public PenPlot(PenLotData lotData, int index) : base(lotData, index)
	{
		_penData = lotData.penData;
		FSprite bg = new FSprite("Minimap/Plot");
		bg.color = _penData.animalData.region.theme.bgColor;
		AddChild(bg);
		AddChild(_animalSprite = new FSprite(_penData.animalData.smallElement));
		Update();
	}

	public override void Update()
	{
		_animalSprite.color = _penData.penMode == PenMode.Sleeping ? DZColors.SLEEP_TINT : _penData.penMode == PenMode.Discoing ? DZColors.DISCO_TINT : Color.white;
	}
}
