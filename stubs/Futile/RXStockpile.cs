// Stand-in for Futile's RXStockpile: a bag of items picked at random by weight.
using System.Collections.Generic;

public class RXStockpile<T>
{
	private List<T> _items = new List<T>();
	private List<float> _weights = new List<float>();
	private float _totalWeight;

	public static RXStockpile<T> CreateEqual(T[] items)
	{
		RXStockpile<T> stockpile = new RXStockpile<T>();
		foreach (T item in items) stockpile.AddItem(item, 1f);
		return stockpile;
	}

	public void AddItem(T item, float weight)
	{
		_items.Add(item);
		_weights.Add(weight);
		_totalWeight += weight;
	}

	public RXStockpile<T> Add(T item, float weight)
	{
		AddItem(item, weight);
		return this;
	}

	public T GetRandomItem()
	{
		float pick = RXRandom.Float() * _totalWeight;
		for (int i = 0; i < _items.Count; i++)
		{
			pick -= _weights[i];
			if (pick < 0f || i == _items.Count - 1) return _items[i];
		}
		return default(T);
	}
}
