// Stand-in for Futile's RXArrayUtil: an array holding one item in every slot.
public static class RXArrayUtil
{
	public static T[] CreateArrayFilledWithItem<T>(T item, int count)
	{
		T[] items = new T[count];
		System.Array.Fill(items, item);
		return items;
	}
}
