/*
 * Builds a label of the current zoo tier and a bar filling toward the next tier's animal count. At
 * the top tier it shows a full bar and only the count.
 */
using UnityEngine;

/// <summary>
/// The current zoo tier and a bar of the animals gathered toward the next one.
/// </summary>
public class TierProgressBar : FContainer
{
	public TierProgressBar()
	{
		Tier current = Core.tierManager.currentTier;
		// The first tier needing more animals than the current one, so it is null at the last
		// tier.
		Tier next = Core.tierManager.tiers.Find(t => t.numAnimals > current.numAnimals);

		int count = Core.zooData.GetZooAnimalCount();
		float barWidth = 120;
		FSprite back = new FSprite("Box");
		back.width = barWidth;
		back.height = 6;
		back.color = new Color(0, 0, 0, 0.3f);
		back.y = -5;
		AddChild(back);

		FSprite fill = new FSprite("Box");
		fill.SetAnchor(0, 0.5f);
		// Worked example: current MEDIUM (10), next BIG (25), 16 animals gives (16-10)/15 = 0.4,
		// so 48 of 120.
		fill.width = next == null ? barWidth : barWidth * Mathf.Clamp01((float)(count - current.numAnimals) / (next.numAnimals - current.numAnimals));
		fill.height = 6;
		fill.color = DZColors.TEXT_COIN_YELLOW;
		// Because the anchor is at the left edge, the fill starts at the back bar's left end and
		// grows rightward.
		fill.SetPosition(-barWidth / 2, -5);
		AddChild(fill);

		DualLabel title = new DualLabel(DZFonts.SMALL_BOLD, current.name.ToUpper() + " ZOO");
		title.y = 6;
		AddChild(title);

		string progress = next == null ? count + " ANIMALS" : count + " / " + next.numAnimals + " ANIMALS TO " + next.name.ToUpper() + " ZOO";
		DualLabel progressLabel = new DualLabel(DZFonts.TINY, progress);
		progressLabel.y = -13;
		AddChild(progressLabel);
	}
}
