// Stand-in for Unibill's product (not the real billing plug-in): an id and its shown price.
public class PurchasableItem
{
	public string Id;
	public string localizedPriceString;
}
