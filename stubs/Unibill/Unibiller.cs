// Stand-in for the Unibill billing plug-in, not the real store: it reads the shipped product list and answers every purchase unpaid (cancelled).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseRefunded;
	public static event Action<bool> onTransactionsRestored;

	public static List<string> Errors = new List<string>();

	// Only a test sets this; then a purchase completes instead of being cancelled.
	public static bool testCompletesPurchases;

	static Dictionary<string, PurchasableItem> _items = new Dictionary<string, PurchasableItem>();

	public static void Initialise()
	{
		// A fresh start in the same process subscribes the same handlers again; each is kept once.
		onBillerReady = Once(onBillerReady);
		onPurchaseComplete = Once(onPurchaseComplete);
		onPurchaseFailed = Once(onPurchaseFailed);
		onPurchaseCancelled = Once(onPurchaseCancelled);
		onPurchaseRefunded = Once(onPurchaseRefunded);
		onTransactionsRestored = Once(onTransactionsRestored);

		string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "src", "Products.json"));
		foreach (JsonElement product in JsonDocument.Parse(json).RootElement.EnumerateArray())
		{
			string id = product.GetProperty("id").GetString();
			_items[id] = new PurchasableItem { Id = id, localizedPriceString = product.GetProperty("price").GetString() };
		}
		onBillerReady?.Invoke(UnibillState.SUCCESS);
	}

	static T Once<T>(T handlers) where T : Delegate
	{
		return handlers == null ? null : (T)Delegate.Combine(handlers.GetInvocationList().Distinct().ToArray());
	}

	public static PurchasableItem GetPurchasableItemById(string id)
	{
		return _items.GetValueOrDefault(id);
	}

	public static void initiatePurchase(PurchasableItem item)
	{
		(testCompletesPurchases ? onPurchaseComplete : onPurchaseCancelled)?.Invoke(item);
	}

	public static void restoreTransactions()
	{
		onTransactionsRestored?.Invoke(true);
	}
}
