using UnityEngine;

/// <summary>
/// A tab under the grid with an icon, a title, fading sub-titles and one dot per token to find;
/// its background takes taps.
/// </summary>
public class ScratchTab : FContainer
{
	public ScratchPage scratchPage;

	public FButton background;
	public FContainer iconContainer;
	public DualLabel titleLabel;
	public NodeFader subTitleFader;

	public bool haveAnyDotsBeenFound;
	public bool shouldWiggle;

	public ScratchTab(ScratchPage scratchPage, int dotCount, string title, Color titleColor, Color accentColor)
	{
		this.scratchPage = scratchPage;

		AddChild(background = new FButton("Explore/ScratchTabBG"));
		AddChild(iconContainer = new FContainer());
		AddChild(titleLabel = new DualLabel(DZFonts.SMALL_BOLD, title, titleColor, DZColors.TEXT_SHADOW_LIGHT));
		AddChild(subTitleFader = new NodeFader());

		for (int i = 0; i < dotCount; i++) {
			AddChild(new ScratchTabDot(i));
		}

		ListenForUpdate(HandleUpdate);
	}

	/// <summary>
	/// A quick squash that springs back.
	/// </summary>
	public void DoTapEffect()
	{
		scale = 0.9f;
		Go.to(this, 0.3f, new TweenConfig().floatProp("scale", 1f).backOut());
	}

	public virtual void HandleUpdate()
	{
	}
}
