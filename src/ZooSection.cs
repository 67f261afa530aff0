using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The zoo: a strip of lots side by side (office, helipad, entrance, a pen per pen, a garden per
/// region that has one) that a drag scrolls lot by lot, with the footer of the active lot below.
/// Only the lots on screen are built; their backgrounds lie on Core.backgroundStage, which scrolls
/// along. The lots share the visitor area (world x = index * LOT_WIDTH + local x) and the bubbles
/// above it. It is also the touch target for touches nothing above it takes: drags and taps on a
/// pen.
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
	private FContainer _world;
	private FContainer _lotContainer;
	private FContainer _footerContainer;
	private LotData _footerLotData;
	private ZooMode _zooMode;
	private int _activeLotIndex;
	private float _scrollX;
	private float _touchStartX;
	private float _scrollStartX;
	private bool _isDragging;

	public ZooSection() : base(SectionType.Zoo)
	{
		instance = this;
		AddChild(_world = new FContainer());
		_world.AddChild(discoWorldContainer = new FContainer());
		_world.AddChild(_lotContainer = new FContainer());
		_world.AddChild(visitorArea = new EntityArea());
		_world.AddChild(bubbleContainer = new FContainer());
		visitorArea.x = visitorArea.worldX = Config.LOT_X;
		visitorArea.y = visitorArea.worldY = Config.LOT_Y;
		AddChild(_footerContainer = new FContainer());
		_footerContainer.y = Config.FOOTER_Y;
		_zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
		visitorArea.GoToMode(_zooMode, 0);
		_activeLotIndex = entranceIndex;
		Build();
		EnableSingleTouch();
		ListenForUpdate(HandleUpdate);
	}

	private void Build()
	{
		_lotDatas.Add(new AdminLotData());
		_lotDatas.Add(new HelipadLotData());
		_lotDatas.Add(new EntranceLotData());
		foreach (PenData penData in Core.zooData.penDatas) {
			_lotDatas.Add(new PenLotData(penData));
		}
		foreach (RegionData region in Core.gardener.gardenRegions) {
			region.gardenIndex = _lotDatas.Count;
			_lotDatas.Add(new GardenLotData(region));
		}
		GoToLot(Math.Min(_activeLotIndex, _lotDatas.Count - 1), true);
	}

	private void Clear()
	{
		Go.killAllTweensWithTarget(this);
		for (int i = 0; i < _lotDatas.Count; i++) {
			SetLotBuilt(i, false);
		}
		ShowFooter(null);
		_lotDatas.Clear();
	}

	/// <summary>
	/// The lot index of a command is the lot to open on; back from a rescue that is the helipad,
	/// where the aircraft lands.
	/// </summary>
	public override void UpdateWithData(object sectionData)
	{
		ZooSectionCommand command = sectionData as ZooSectionCommand;
		if (command != null) {
			GoToLot(command.getLotIndex(), true);
			HelipadLot helipadLot = GetHelipadLot();
			if (helipadLot != null) {
				helipadLot.FlyAircraftDown();
			}
		}
	}

	public override void Start()
	{
		Core.tutor.HandleZooSectionStart();
	}

	public override void Destroy()
	{
		Clear();
		Core.backgroundStage.x = 0;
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
		ShowFooter(_lotDatas[index]);
		Go.killAllTweensWithTarget(this);
		if (isInstant) {
			scrollX = index * Config.LOT_WIDTH;
		} else {
			Go.to(this, 0.4f, new TweenConfig().floatProp("scrollX", index * Config.LOT_WIDTH).setEaseType(EaseType.QuadOut));
		}
	}

	/// <summary>
	/// The world x at the centre of the screen; setting it builds the lots that come on screen and
	/// destroys those that leave it.
	/// </summary>
	public float scrollX
	{
		get { return _scrollX; }
		set
		{
			_scrollX = value;
			_world.x = Core.backgroundStage.x = -value;
			for (int i = 0; i < _lotDatas.Count; i++) {
				SetLotBuilt(i, Mathf.Abs(i * Config.LOT_WIDTH - value) < (Config.LOT_WIDTH + Config.WIDTH) / 2f);
			}
		}
	}

	private void SetLotBuilt(int index, bool shouldBuild)
	{
		LotData lotData = _lotDatas[index];
		if (shouldBuild && lotData.lot == null) {
			lotData.lot = lotData.CreateLot(index);
			lotData.lot.x = index * Config.LOT_WIDTH;
			_lotContainer.AddChild(lotData.lot);
		} else if (!shouldBuild && lotData.lot != null) {
			lotData.lot.Destroy();
			lotData.lot.RemoveFromContainer();
			lotData.lot = null;
		}
	}

	private void ShowFooter(LotData lotData)
	{
		if (_footerLotData == lotData) {
			return;
		}
		if (_footerLotData != null) {
			_footerLotData.footer.Destroy();
			_footerLotData.footer.RemoveFromContainer();
			_footerLotData.footer = null;
		}
		_footerLotData = lotData;
		if (lotData != null) {
			_footerContainer.AddChild(lotData.footer = lotData.CreateFooter());
			lotData.footer.alpha = 0;
			Go.to(lotData.footer, 0.2f, new TweenConfig().alpha(1));
		}
	}

	public HelipadLot GetHelipadLot()
	{
		return _lotDatas[helipadIndex].lot as HelipadLot;
	}

	/// <summary>
	/// The pen lots on screen, which are the ones built.
	/// </summary>
	public List<PenLot> GetVisiblePenLots()
	{
		List<PenLot> penLots = new List<PenLot>();
		foreach (LotData lotData in _lotDatas) {
			if (lotData.lot is PenLot) {
				penLots.Add((PenLot)lotData.lot);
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
		visitorGroup.Destroy();
	}

	/// <summary>
	/// Builds the lots again, after pens or gardens change, staying on the same lot.
	/// </summary>
	public void Refresh()
	{
		Clear();
		Build();
	}

	private void HandleUpdate()
	{
		ZooMode zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
		if (zooMode != _zooMode) {
			_zooMode = zooMode;
			foreach (LotData lotData in _lotDatas) {
				if (lotData.lot != null) {
					lotData.lot.SetZooMode(zooMode, 1f);
				}
			}
			visitorArea.GoToMode(zooMode, 1f);
		}
		foreach (VisitorGroup visitorGroup in _visitorGroups.ToArray()) {
			visitorGroup.Update();
		}
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		Go.killAllTweensWithTarget(this);
		_touchStartX = touch.position.x;
		_scrollStartX = _scrollX;
		_isDragging = false;
		return true;
	}

	public void HandleSingleTouchMoved(FTouch touch)
	{
		float dx = touch.position.x - _touchStartX;
		_isDragging |= Mathf.Abs(dx) > 6f;
		if (_isDragging) {
			scrollX = Math.Clamp(_scrollStartX - dx, 0, (_lotDatas.Count - 1) * Config.LOT_WIDTH);
		}
	}

	/// <summary>
	/// A drag ends on the lot nearest the view, or on the next one along when that is still the
	/// lot it began on; a tap wakes the pen under it, and the strip settles back on its lot.
	/// </summary>
	public void HandleSingleTouchEnded(FTouch touch)
	{
		int index = _activeLotIndex;
		if (_isDragging) {
			float dx = touch.position.x - _touchStartX;
			index = Mathf.RoundToInt(_scrollX / Config.LOT_WIDTH);
			if (index == _activeLotIndex && Mathf.Abs(dx) > 20f) {
				index = Math.Clamp(index - Math.Sign(dx), 0, _lotDatas.Count - 1);
			}
		} else {
			int tapIndex = Mathf.FloorToInt((_lotContainer.GetLocalTouchPosition(touch).x - Config.LOT_X) / Config.LOT_WIDTH);
			PenLot penLot = tapIndex >= 0 && tapIndex < _lotDatas.Count ? _lotDatas[tapIndex].lot as PenLot : null;
			if (penLot != null) {
				penLot.HandleTap();
			}
		}
		GoToLot(index, false);
	}

	public void HandleSingleTouchCanceled(FTouch touch)
	{
		GoToLot(_activeLotIndex, false);
	}
}
