using System.Collections.Generic;

/// <summary>
/// The zoo's cards, one under another at the top left, shown while the zoo section is. A card with
/// the key of one already there takes its place; others slide in on top when isNew (just
/// happened), or join at the bottom. Cards that no longer apply are dropped every frame; only the
/// first few are shown.
/// </summary>
public class CardManager : FContainer
{
	private const int MAX_SHOWN = 5;

	public List<Card> cards = new List<Card>();

	public CardManager()
	{
		ListenForUpdate(HandleUpdate);
	}

	public void AddCard(Card card, bool isNew = true)
	{
		float x = -Config.HALF_WIDTH + Card.WIDTH / 2 + 4;
		int index = cards.FindIndex(c => c.key == card.key);
		if (index >= 0) {
			cards[index].RemoveFromContainer();
			cards[index] = card;
		} else if (isNew) {
			cards.Insert(0, card);
			card.x = -Config.WIDTH;
			Go.to(card, 0.4f, new TweenConfig().x(x).backOut());
			return;
		} else {
			cards.Add(card);
		}
		card.x = x;
	}

	/// <summary>
	/// Drops the cards that no longer apply.
	/// </summary>
	public void DoValidCheck()
	{
		cards.RemoveAll(card => {
			if (card.IsValid()) return false;
			card.RemoveFromContainer();
			return true;
		});
	}

	private void HandleUpdate()
	{
		isVisible = Core.sectionManager.currentSection is ZooSection;
		DoValidCheck();
		// Cards past the first few stay on stage, hidden, so their own updates (a missing card
		// hiding its animal) still run.
		for (int i = 0; i < cards.Count; i++) {
			if (cards[i].container == null) AddChild(cards[i]);
			cards[i].isVisible = i < MAX_SHOWN;
			cards[i].y = Config.HALF_HEIGHT - Config.TOAST_HEIGHT - Card.HEIGHT / 2 - i * (Card.HEIGHT + 2);
		}
	}
}
