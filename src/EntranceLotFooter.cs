using UnityEngine;

/// <summary>
/// Footer of the entrance: the zoo's welcome, its animal count and its income.
/// </summary>
public class EntranceLotFooter : Footer
{
	private DualLabel _statsLabel;

	public EntranceLotFooter(EntranceLotData lotData) : base(lotData)
	{
		MultiDualLabel logoLabel = new MultiDualLabel();
		logoLabel.AddLabel(new DualLabel(DZFonts.SMALL, "WELCOME TO", Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		logoLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, " THE ZOO", Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		logoLabel.Align(0.5f);
		logoLabel.y = 21f;
		AddChild(logoLabel);

		AddChild(_statsLabel = new DualLabel(DZFonts.SMALL, string.Empty, DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW));
		_statsLabel.y = -3f;
		ListenForUpdate(HandleUpdate);
		HandleUpdate();
	}

	/// <summary>
	/// The income follows the pens as they fall asleep, wake and dance.
	/// </summary>
	private void HandleUpdate()
	{
		int animalCount = Core.zooData.GetZooAnimalCount();
		_statsLabel.text = animalCount + " ANIMAL" + animalCount.PluralS().ToUpper() + "   " + Mathf.Round((float)Core.accountant.GetTotalCoinsPerMinute()) + DZFonts.SPACE_COIN + " / MIN";
	}
}
