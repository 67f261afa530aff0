using System.Collections.Generic;

/// <summary>
/// Keeps the zoo's cards. isNew is true for events that just happened in play and false for ones
/// raised at load or setup.
/// </summary>
public class CardManager : FContainer
{
	public List<Card> cards = new List<Card>();

	public void AddCard(Card card, bool isNew = true)
	{
		cards.Add(card);
		AddChild(card);
	}

	/// <summary>
	/// Drops the cards that no longer apply.
	/// </summary>
	public void DoValidCheck()
	{
		foreach (Card card in cards.FindAll(c => !c.IsValid())) {
			cards.Remove(card);
			card.RemoveFromContainer();
		}
	}
}
