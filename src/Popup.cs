/// <summary>
/// Base of every popup: a background and a content container, shown and closed by a PopupManager.
/// </summary>
public class Popup : FContainer
{
	public FContainer contentContainer;
	public PopupManager manager;
	public float width;
	public float height;
	public bool needsCoinsLabel;
	public bool needsBuxLabel;
	// Read for popups on the store manager only; the pattern book and its alerts opt out.
	public bool shouldPlayStoreMusic = true;
	public string popupBGElementName = "UI/PopupBG";
	public FSliceButton bg;

	/// <summary>
	/// Builds the background (a button, so taps on it do not reach the blocker); running it again
	/// keeps the content container and what it holds.
	/// </summary>
	public void Setup(float width, float height)
	{
		this.width = width;
		this.height = height;
		AddChildAtBack(bg = new FSliceButton(width, height, popupBGElementName, popupBGElementName));
		if(contentContainer == null) AddChild(contentContainer = new FContainer());
	}

	public virtual void Show(float delay)
	{
		scale = 0.5f;
		alpha = 0;
		Go.to(this, 0.25f, new TweenConfig().setDelay(delay).scaleXY(1).alpha(1).backOut());
	}

	public virtual void Disable()
	{
	}

	public virtual void HandleBlockerTap()
	{
		manager.CloseCurrentPopup();
	}

	public void Close()
	{
		Go.killAllTweensWithTarget(this);
		Go.to(this, 0.2f, new TweenConfig().scaleXY(0.5f).alpha(0).removeWhenComplete());
	}
}
