using System.Collections.Generic;

/// <summary>
/// The zoo: a strip of lots, one per LotData, with the visitor area they share and the bubbles
/// above them. It is also the touch target for touches on the zoo itself.
/// </summary>
public class ZooSection : Section, FSingleTouchableInterface
{
	public static ZooSection instance;

	public EntityArea visitorArea;
	public FContainer bubbleContainer;
	public FContainer discoWorldContainer;

	public int adminIndex = 0;
	public int helipadIndex = 1;
	public int entranceIndex = 2;

	private List<LotData> _lotDatas = new List<LotData>();
	private List<VisitorGroup> _visitorGroups = new List<VisitorGroup>();
	private int _activeLotIndex;

	public ZooSection() : base(SectionType.Zoo)
	{
		instance = this;
		AddChild(discoWorldContainer = new FContainer());
		AddChild(visitorArea = new EntityArea());
		AddChild(bubbleContainer = new FContainer());
		EnableSingleTouch();
	}

	public override void UpdateWithData(object sectionData)
	{
		ZooSectionCommand command = sectionData as ZooSectionCommand;
		if (command != null) {
			GoToLot(command.getLotIndex(), true);
		}
	}

	public override void Destroy()
	{
		instance = null;
	}

	public List<LotData> GetLotDatas()
	{
		return _lotDatas;
	}

	public int GetActiveLotIndex()
	{
		return _activeLotIndex;
	}

	public void GoToLot(int index, bool isInstant)
	{
		_activeLotIndex = index;
	}

	public HelipadLot GetHelipadLot()
	{
		foreach (LotData lotData in _lotDatas) {
			if (lotData.lot is HelipadLot) {
				return lotData.lot as HelipadLot;
			}
		}
		return null;
	}

	public List<PenLot> GetVisiblePenLots()
	{
		List<PenLot> penLots = new List<PenLot>();
		foreach (LotData lotData in _lotDatas) {
			if (lotData.lot is PenLot) {
				penLots.Add(lotData.lot as PenLot);
			}
		}
		return penLots;
	}

	public List<PenData> GetVisiblePenDatas()
	{
		return GetVisiblePenLots().ConvertAll(penLot => penLot.lotData.penData);
	}

	public void AddVisitorGroup(VisitorGroup visitorGroup)
	{
		_visitorGroups.Add(visitorGroup);
	}

	public void RemoveVisitorGroup(VisitorGroup visitorGroup)
	{
		_visitorGroups.Remove(visitorGroup);
	}

	/// <summary>
	/// Called after pen counts change.
	/// </summary>
	public void Refresh()
	{
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		return true;
	}

	public void HandleSingleTouchMoved(FTouch touch)
	{
	}

	public void HandleSingleTouchEnded(FTouch touch)
	{
	}

	public void HandleSingleTouchCanceled(FTouch touch)
	{
	}
}
