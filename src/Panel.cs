/*
 * Base for the game's panels. Subclasses add items to contentContainer, which sits inside
 * innerContainer, and Setup puts a background at the back of innerContainer. EnableScrolling
 * installs a per-frame handler that reads touch slot 0 directly. It turns a vertical drag inside
 * the panel into scroller motion and moves innerContainer by the scroller position. The
 * smart-touch methods claim no touch and exist so that an FSmartTouchLink child can target the
 * panel.
 */
using System;
using UnityEngine;

public class Panel : FContainer, FCapturedTouchableInterface, FSmartTouchableInterface
{
	protected FSliceButton _bg;
    public PanelType panelType;
    public float width;
    public float height;
    public FContainer innerContainer;
    public FContainer contentContainer;
    public FSmartTouchLink touchLink;
    public FTouchSlot touchSlot;
    public bool canScroll;
    public float startTouchY;
    public RXScroller scroller;
    public bool isPotentialDrag;

    public bool shouldShowShare;

    public Panel(PanelType panelType)
    {
        AddChild(innerContainer = new FContainer());
        innerContainer.AddChild(contentContainer = new FContainer());
        this.panelType = panelType;
    }

    public virtual void Setup(float width, float height)
    {        
        this.width = width;
        this.height = height;

        float extra = 100;
        // Anchored at the top, the background spans y 0 down to -(height + 100), reaching 100
        // units below the panel's nominal bottom.
        innerContainer.AddChildAtBack(_bg = new FSliceButton(width, height + extra, "UI/PanelBG", "UI/PanelBG"));
		_bg.anchorY = 1;
	}

    public virtual void Disable()
    {                                       
    }

    public void EnableScrolling(float scrollAmount)
    {
        // A zero or negative amount, meaning the content fits, does nothing, and so does a second
        // call after scrolling is on. For example, content 300 high in a 250-high panel gives 50.
        if (scrollAmount > 0 && !canScroll) {
            touchSlot = Futile.touchManager.GetTouchSlot(0);
            scroller = new RXScroller(0, -scrollAmount, 0);
            canScroll = true;
            // The link's touchPriority is the threshold HandleUpdate compares against to decide
            // which touches may become drags.
            touchLink = new FSmartTouchLink(this);
            AddChild(touchLink);
            ListenForUpdate(HandleUpdate);
        }
    }

	public bool HandleSmartTouchBegan(int touchIndex, FTouch touch)
	{
        return false;
	}

	public void HandleSmartTouchMoved(int touchIndex, FTouch touch)
	{
    }

	public void HandleSmartTouchEnded(int touchIndex, FTouch touch)
	{
    }

	public void HandleSmartTouchCanceled(int touchIndex, FTouch touch)
	{
    }
    
    private void HandleUpdate()
    {
        if (touchSlot.doesHaveTouch) {
            Vector2 localTouchPos = GetLocalTouchPosition(touchSlot.touch);
            float touchY = localTouchPos.y;
            if (touchSlot.didJustBegin) {
                // For some reason, couldn't get smart touch to work for this, so did it manually
                isPotentialDrag = false;
                // A drag is only considered if the touch began on a touchable with lower priority
                // than the link, inside the rect x -width/2..width/2, y -height..0.
                if (touchSlot.touchable != null && touchSlot.touchable.touchPriority < touchLink.touchPriority) {
                    Rect rect = new Rect(-width / 2, -height, width, height);
                    if (rect.Contains(localTouchPos)) {
                        startTouchY = localTouchPos.y;
                        isPotentialDrag = true;
                    }
                }
            } else if (touchSlot.didJustMove) {
                if (isPotentialDrag) {
                    if (!scroller.isDragging) {
                        float delta = touchY - startTouchY;
                        // Below 5 units of vertical travel the touchable keeps the touch. Past it,
                        // the drag starts from the original y, and the touchable's touch is
                        // cancelled so its tap does not fire.
                        if (Mathf.Abs(delta) > 5) {
                            scroller.BeginDrag(startTouchY);
                            scroller.UpdateDrag(touchY);
                            if (touchSlot.touchable != null) {
                                touchSlot.Cancel();
                            }
                        }
                    } else {
                        scroller.UpdateDrag(touchY);
                    }
                }
            } else if (touchSlot.didJustEnd) {
                if (isPotentialDrag) {
                    scroller.EndDrag(touchY);
                }
            } else if (touchSlot.didJustCancel && !touchSlot.wasArtificiallyCanceled) {
                if (isPotentialDrag) {
                    scroller.CancelDrag();
                }
            }
        }
        // This runs every frame, touch or not, and the container moves opposite the scroller:
        // position 40 sets y to -40.
        scroller.Update();
        innerContainer.y = -scroller.GetPos();
    }

    public virtual void DoShare()
    {
        // Nothing
    }
}
