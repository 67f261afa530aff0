/// <summary>
/// Base of the zoo's notification cards: a button that does what the card is for when tapped.
/// A card with the key of one already shown replaces it. HandleTap returns true when the tap uses
/// the card up; IsValid says whether it still applies.
/// </summary>
public abstract class Card : SimpleButton
{
	public const float WIDTH = 112;
	public const float HEIGHT = 20;

	public string key;

	private bool _isUsed;

	public Card(string key, string text, SimpleButtonColor color) : base(text, WIDTH, HEIGHT, color, true, DZFonts.SMALL_BOLD)
	{
		this.key = key;
		effectManager = Core.sectionEffectManager;
		SignalTap += (b) => _isUsed = HandleTap();
	}

	protected abstract bool HandleTap();

	public virtual bool IsValid()
	{
		return !_isUsed;
	}

	/// <summary>
	/// Scrolls the zoo to the first lot that matches.
	/// </summary>
	protected void GoToLot(System.Predicate<LotData> match)
	{
		ZooSection.instance.GoToLot(ZooSection.instance.GetLotDatas().FindIndex(match), false);
	}
}
