using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tab above the grid for one thing to find: an icon, a title, fading sub-titles and a row of
/// dots, one per token, lit as they are found; its background takes taps.
/// </summary>
public class ScratchTab : FContainer
{
	public FButton background;
	public FContainer iconContainer;
	public DualLabel titleLabel;
	public NodeFader subTitleFader;
	public List<ScratchTabDot> dots = new List<ScratchTabDot>();

	public bool haveAnyDotsBeenFound;
	public bool shouldWiggle;

	public ScratchTab(ScratchPage scratchPage, int dotCount, string title, Color titleColor, Color accentColor)
	{
		AddChild(background = new FButton("Explore/ScratchTabBG"));
		background.sprite.width = Config.SCRATCH_TAB_WIDTH;
		background.sprite.height = Config.SCRATCH_TAB_HEIGHT;
		AddChild(iconContainer = new FContainer());
		AddChild(titleLabel = new DualLabel(DZFonts.SMALL_BOLD, title, titleColor, DZColors.TEXT_SHADOW_LIGHT));
		AddChild(subTitleFader = new NodeFader());
		titleLabel.y = -8;
		subTitleFader.y = -14;

		for (int i = 0; i < dotCount; i++) {
			ScratchTabDot dot = new ScratchTabDot(i);
			dot.pipSprite.color = accentColor;
			dot.SetPosition((i - (dotCount - 1) / 2f) * 4, 16);
			AddChild(dot);
			dots.Add(dot);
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

	/// <summary>
	/// Lights the next unlit dot.
	/// </summary>
	public void ShowFoundDot()
	{
		dots.Find(dot => !dot.shouldShowPip).shouldShowPip = true;
		haveAnyDotsBeenFound = true;
		DoTapEffect();
	}

	/// <summary>
	/// A wiggling tab sways its icon.
	/// </summary>
	public virtual void HandleUpdate()
	{
		if (shouldWiggle) {
			iconContainer.rotation = Mathf.Sin(Time.time * 4) * 4;
		}
	}
}
