/*
 * The constructor builds the title row, level bar and status label once, so the count and level in
 * the title stay as they were at construction. HandleUpdate rewrites only the status text each
 * frame from the pen's mode and timers.
 */
using System;
using UnityEngine;

/// <summary>
/// Footer of a pen: its animal, count and level, the level bar, and what the pen is doing with the
/// time it has left.
/// </summary>
public class PenLotFooter : Footer
{
	public PenLotData lotData;

	private DualLabel _statusLabel;

	public PenLotFooter(PenLotData lotData) : base(lotData)
	{
		this.lotData = lotData;
		PenData penData = lotData.penData;
		AnimalData animal = penData.animalData;

		MultiDualLabel titleLabel = new MultiDualLabel();
		titleLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, penData.count + " " + (penData.count == 1 ? animal.title : animal.titlePlural).ToUpper(), Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		// The leading spaces split the level from the bold count, since the row's spacing is left
		// at zero.
		titleLabel.AddLabel(new DualLabel(DZFonts.SMALL, "  " + AniLevel.GetLevelForPenCount(penData.count).fullTitle, Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		titleLabel.Align(0.5f);
		titleLabel.y = 21;
		AddChild(titleLabel);

		AniMultiLevelBar levelBar = new AniMultiLevelBar(penData, false);
		levelBar.y = 2;
		AddChild(levelBar);

		AddChild(_statusLabel = new DualLabel(DZFonts.SMALL, string.Empty, DZColors.TEXT_TIME_BLUE_LIGHT, DZColors.TEXT_SHADOW));
		_statusLabel.y = -19;
		ListenForUpdate(HandleUpdate);
		// This first call fills the status text before the first frame's update.
		HandleUpdate();
	}

	private void HandleUpdate()
	{
		PenData penData = lotData.penData;
		switch (penData.penMode) {
			case PenMode.Building:
				_statusLabel.text = "BUILDING: " + FormatTicks(penData.buildTimer.ticksLeft);
				break;
			case PenMode.Sleeping:
				_statusLabel.text = "ASLEEP! TAP TO WAKE";
				break;
			default:
				// The shown income is the level's coins per minute times the wake-up bonus. For
				// example, 4 coins per minute at level index 1 gives 8, and a bonus of 25 makes
				// that 10.
				_statusLabel.text = "AWAKE: " + FormatTicks(penData.awakeTimer.ticksLeft) + "   " + Math.Round(penData.levelCoinsPerMinute * penData.GetMultiplier(), 1) + DZFonts.SPACE_COIN + " / MIN";
				break;
		}
	}

	private static string FormatTicks(long ticks)
	{
		TimeSpan time = TimeSpan.FromTicks(ticks);
		// Ninety minutes shows as 1:30:00 and ninety seconds shows as 1:30.
		return time.ToString(time.TotalHours >= 1 ? @"h\:mm\:ss" : @"m\:ss");
	}
}
