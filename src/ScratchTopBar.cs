/*
 * Draws the scratch screen's top bar: the region title on the left, and the attempt count with its
 * label on the right. The count blinks red while no attempts are left. ScratchTabDot is a tab
 * marker whose pip pops in or is removed.
 */
using System;
using UnityEngine;

public class ScratchTabDot : FContainer {
	public int index;
	public FSprite bgSprite;
	public FSprite pipSprite;
	private bool _shouldShowPip = false;

	public ScratchTabDot(int index) {
		this.index = index;
		bgSprite = new FSprite("Explore/TabDotBG");
		pipSprite = new FSprite("Explore/TabDotPip");
		AddChild(bgSprite);
	}

	public bool shouldShowPip {
		get {
			return _shouldShowPip;
		}
		set {
			// Unchanged values are ignored, so setting the same value again does not restart the
			// pop-in.
			if (_shouldShowPip != value) {
				_shouldShowPip = value;
				UpdateShouldShowPip();
			}
		}
	}

	private void UpdateShouldShowPip() {
		if (_shouldShowPip) {
			Go.killAllTweensWithTarget(pipSprite);
			AddChild(pipSprite);
			pipSprite.scale = 0;
			// The pip grows from 0 to full scale over 0.3 seconds with an overshoot.
			Go.to(pipSprite, 0.3f, new TweenConfig().floatProp("scale", 1).setEaseType(EaseType.BackOut));
		} else {
			Go.killAllTweensWithTarget(pipSprite);
			pipSprite.RemoveFromContainer();
		}
	}
}

public class ScratchTopBar : FContainer {
	public float width;
	public float height;
	public RegionData region;
	public FSprite bg;
	public DualLabel regionTitle;
	public DualLabel attemptsDesc;
	public DualLabel attemptsLive;
	public bool shouldBlink = true;

	private int _scratchCount;

	public ScratchTopBar(RegionData region, int scratchCount) {
		width = Config.WIDTH;
		height = Config.SCRATCH_TOPBAR_HEIGHT;
		this.region = region;
		_scratchCount = scratchCount;

		AddChild(bg = new FSprite("Explore/" + region.slug + "/TopBarBG"));
		bg.width = Config.WIDTH;
		bg.anchorY = 0.5f;

		float y = -Config.SCRATCH_TOPBAR_HEIGHT / 2;

		AddChild(regionTitle = new DualLabel(DZFonts.MEDIUM_BOLD, region.title.ToUpper(), region.theme.whiteTextColor, DZColors.TEXT_SHADOW_LIGHT));
		AddChild(attemptsLive = new DualLabel(DZFonts.MEDIUM_BOLD, string.Empty, region.theme.whiteTextColor, DZColors.TEXT_SHADOW_LIGHT));
		AddChild(attemptsDesc = new DualLabel(DZFonts.MEDIUM, string.Empty, region.theme.lightTextColor, DZColors.TEXT_SHADOW_LIGHT));
		regionTitle.y = y + 5;
		attemptsLive.y = y + 5 + 1.5f;
		attemptsDesc.y = y + 5 - 0.5f;

		regionTitle.SetAnchor(0, 0.5f);
		attemptsLive.SetAnchor(1, 0.5f);
		attemptsDesc.SetAnchor(1, 0.5f);
		attemptsLive.scale = 1.5f;

		ListenForUpdate(HandleUpdate);
		UpdateScratchCount();
	}

	private void HandleUpdate() {
		if (scratchCount <= 0 && shouldBlink) {
			// Over each 0.2 second cycle, the count is white for the first 0.1 seconds and red for
			// the rest, which gives five blinks a second.
			float t = Time.time % 0.2f;
			if (t < 0.1f) {
				attemptsLive.mainLabel.color = region.theme.whiteTextColor;
			}
			else {
				attemptsLive.mainLabel.color = new Color(1, 0.4f, 0.4f);
			}
		}
		else {
			attemptsLive.mainLabel.color = region.theme.whiteTextColor;
		}
	}

	public void DoLayout() {
		regionTitle.x = -Config.HALF_WIDTH + 5;
		attemptsDesc.x = Config.HALF_WIDTH - 3;
		// The number sits 2 units left of the label's text. This needs rerunning whenever the
		// label text changes.
		attemptsLive.x = attemptsDesc.x - attemptsDesc.textWidth - 2;
	}

	public int scratchCount {
		get {
			return _scratchCount;
		}
		set {
			if (_scratchCount != value) {
				_scratchCount = value;
			}
			// The labels refresh on every set, even when the value is the same.
			UpdateScratchCount();
		}
	}

	private void UpdateScratchCount() {
		attemptsLive.text = _scratchCount.ToString();
		// Only a count of 1 drops the S; 0 reads "ATTEMPTS LEFT".
		attemptsDesc.text = "ATTEMPT" + (_scratchCount == 1 ? string.Empty : "S") + " LEFT";
		DoLayout();
	}

	public void PulseAttemptsNumber() {
		Go.killAllTweensWithTarget(attemptsLive);
		RXTweenChain pulseChain = new RXTweenChain();
		// The pulse goes up to 1.8 and settles back at 1.5, the base scale set in the constructor.
		pulseChain.Add(attemptsLive, 0.1f, new TweenConfig().scaleXY(1.8f).setEaseType(EaseType.BackOut));
		pulseChain.Add(attemptsLive, 0.5f, new TweenConfig().scaleXY(1.5f).setEaseType(EaseType.ExpoInOut));
		pulseChain.Play();
	}


}
