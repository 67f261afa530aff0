/*
 * Shows one 29-wide plot per lot in a horizontal strip, with a highlight on the active lot. The
 * strip can be dragged like a scroll view or tapped to jump to a lot. Touch-began picks a
 * candidate plot. Touch-moved turns into a drag after 6 units of movement or a change of plot, and
 * then feeds the RXScroller. Touch-ended either flings the scroller or commits the tap.
 * HandleUpdate copies the scroller position into the content offset each frame and refreshes plots
 * every 30 frames.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinimapScroller : FContainer, FCapturedTouchableInterface, FSingleTouchableInterface {

    public const float EDGE_PADDING = 1f;

    public float width;
    public float height;
    
    private List<Plot> _plots = new List<Plot>();
    
    private FContainer _outer;
    /// <summary>
    /// _outer stays fixed and holds the left alignment. _content moves by minus the scroll
    /// position.
    /// </summary>
    private FContainer _content;

    private List<LotData> _lotDatas;

    private float _touchStartX;

    private float _totalWidth;
    
    private Plot _tapPlot;

    // CAMERA
    
    private RXScroller _scroller;
    private bool _isDragging;
    
    private FSprite _highlight;
    
    public MinimapScroller() {        
        width = Config.WIDTH;
        height = 44;

        AddChild(_outer = new FContainer());
        
        _outer.AddChild(_content = new FContainer());
        
        _lotDatas = ZooSection.instance.GetLotDatas();

        for (int i=0; i<_lotDatas.Count; ++i) {
            LotData lotData = _lotDatas[i];
            Plot plot;
            
            if (lotData is PenLotData) {
                plot = new PenPlot(lotData as PenLotData, i);
            }
            else if (lotData is GardenLotData) {
                plot = new GardenPlot(lotData as GardenLotData, i);
            }
            else {
                plot = new GeneralPlot(lotData, i);
            }
            // Plot i is centred at 29i + 14, so it covers x from 29i to 29i + 29 in content space.
            // GetPlotAtTouch relies on this.
            plot.x = 29f * i + 14f;
            _content.AddChild(plot);
            _totalWidth += 29;
            _plots.Add(plot);
        }
        
        int activeLotIndex = ZooSection.instance.GetActiveLotIndex();
        _highlight = new FSprite("Minimap/PlotSelection");
        _content.AddChild(_highlight);
        _highlight.SetPosition(_plots[activeLotIndex].GetPosition());

        _outer.x = -width / 2f + EDGE_PADDING;
        
        // The scroll range is total width minus the visible width, which is width − 1. If the
        // plots fit, the strip is centred instead. For example, 10 plots (290) in a width of 320
        // give −29, so _outer shifts right by 14.5 and scrolling is disabled.
        float scrollWidth = _totalWidth - (width - EDGE_PADDING * 2f + 1f);
        if (scrollWidth < 0f) {
            _outer.x += -scrollWidth / 2f;
            scrollWidth = 0f;
        }
        _scroller = new RXScroller(0f, 0f, scrollWidth);
        _scroller.WEAK_FRICTION = 0.93f;
        _scroller.STRONG_FRICTION = 0.79f;
       
        // The initial scroll centres the active plot, clamped to the scroller bounds so it never
        // scrolls past either end.
        float activeLotStart = 1f + activeLotIndex * 29f + 14f;
        
            float scrollTo = activeLotStart - width / 2f;
            scrollTo = Mathf.Max(_scroller.boundsMin, Mathf.Min(_scroller.boundsMax, scrollTo));
            _scroller.SetPos(scrollTo);
        
		EnableSingleTouch();
        ListenForUpdate(HandleUpdate);
        HandleUpdate();
        
        // Syncs the content position with the scroller's initial position in case the first Update
        // reported no movement.
        _content.x = -_scroller.GetPos();
    }
    
    void HandleUpdate() {
        bool scrollerNeedsUpdate = _scroller.Update();
        if (scrollerNeedsUpdate) {
            _content.x = -_scroller.GetPos();
        }
        else {
        }
        
        // Plots are refreshed every 30 frames rather than every frame.
        if (Time.frameCount % 30 == 0) {
            for (int count = _plots.Count, i = 0; i < count; i++) {        
                _plots[i].Update();
            }
        }
    }
	
	public bool HandleSingleTouchBegan (FTouch touch) {
        // The start x is measured in _outer, which does not move with scrolling, so it stays a
        // stable reference for the drag. The touch is claimed only when it lands on a plot.
        _touchStartX = _outer.GetLocalTouchPosition(touch).x;
        _tapPlot = GetPlotAtTouch(touch);
        if (_tapPlot != null) {
            _tapPlot.ShowHighlight();
            return true;
		}
        return false;
	}
	
	public void HandleSingleTouchMoved (FTouch touch) {
        Vector2 localMousePos = _outer.GetLocalTouchPosition(touch);
        if (_isDragging) {
            _scroller.UpdateDrag(localMousePos.x);
        }
        else {
            float distMoved =  Mathf.Abs(localMousePos.x - _touchStartX);
            // A drag begins after more than 6 units of horizontal movement, or as soon as the
            // finger is over a different plot. Starting the drag at the original touch x avoids a
            // jump.
            if (distMoved > 6f || _tapPlot != GetPlotAtTouch(touch)) {
                _isDragging = true;
                _scroller.BeginDrag(_touchStartX);
                _scroller.UpdateDrag(localMousePos.x);
                _tapPlot.HideHighlight();
            }
        }
	}
	
	public void HandleSingleTouchEnded (FTouch touch) {
        float localMouseX = _outer.GetLocalTouchPosition(touch).x;
        if (_isDragging) {
            _isDragging = false;
            // Passes the release x to the scroller so it can carry on with momentum, which the
            // friction values slow down.
            _scroller.EndDrag(localMouseX);
        }
        else {
            if (_tapPlot != null) {
                _tapPlot.HideHighlight();
                Plot onPlot = GetPlotAtTouch(touch);
                // A tap counts only if the finger lifts over the same plot it started on.
                if (_tapPlot == onPlot) {
                    FXPlayer.MinimapPlotTap();
                    Core.panelManager.CloseOpenPanels();
                    if (ZooSection.instance != null) {
                        ZooSection.instance.GoToLot(_tapPlot.index, false);
                    }
                    
                    // The highlight slides to the tapped plot's x. Its y is unchanged.
                    Go.to(_highlight, 0.15f, new TweenConfig().x(_tapPlot.x).expoIn());
                }
            }
        }
        _tapPlot = null;
	}
	
	public void HandleSingleTouchCanceled (FTouch touch) {
        if (_isDragging) {
            _isDragging = false;
            _scroller.CancelDrag();
        }
        else if (_tapPlot != null) {
            _tapPlot.HideHighlight();
        }
        _tapPlot = null;
	}
    
    private Plot GetPlotAtTouch(FTouch touch) {        
        // Touch is mapped into _content space, so the current scroll offset is already included.
        Vector2 localMousePos = _content.GetLocalTouchPosition(touch);
        // Touches more than half the height (22) above or below the centre line miss every plot.
        if (localMousePos.y > height / 2f || localMousePos.y < -height / 2f) {
            return null;
		}
        // For example, x = 60 gives floor(60 / 29) = 2, the third plot. Negative x and indices
        // past the last plot return null.
        int plotIndex = Mathf.FloorToInt(localMousePos.x / 29f);
        if (plotIndex < 0) {
            return null;
        }
        if (plotIndex >= _plots.Count) {
            return null;
        }
        return _plots[plotIndex];
    }
    
}
