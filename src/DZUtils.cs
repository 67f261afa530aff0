using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Shared helpers: number text, saved dictionaries as JSON text, colour tweens and the stock
/// popups for missing coins or bux, toddler mode and the store.
/// </summary>
public class DZUtils
{
	private static string[] _ones = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
	private static string[] _tens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

	/// <summary>
	/// "1234567" gives "1,234,567".
	/// </summary>
	public static string Commafy(string number)
	{
		return long.Parse(number).ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Words from "zero" to "ninety-nine"; other numbers stay digits.
	/// </summary>
	public static string GetNameForInt(int n)
	{
		if (n < 0 || n > 99)
		{
			return n.ToString();
		}
		if (n < 20)
		{
			return _ones[n];
		}
		return _tens[n / 10] + (n % 10 == 0 ? string.Empty : "-" + _ones[n % 10]);
	}

	/// <summary>
	/// Text that is not a JSON object gives an empty dictionary.
	/// </summary>
	public static Dictionary<string, int> DictifyString(string text)
	{
		Dictionary<string, int> dict = new Dictionary<string, int>();
		foreach (KeyValuePair<string, object> pair in Parse(text))
		{
			dict[pair.Key] = Convert.ToInt32(pair.Value);
		}
		return dict;
	}

	public static string StringifyDict(Dictionary<string, int> dict)
	{
		return Json.Serialize(dict);
	}

	public static Dictionary<string, string> DictifyStringDictString(string text)
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		foreach (KeyValuePair<string, object> pair in Parse(text))
		{
			dict[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
		}
		return dict;
	}

	public static string StringifyStringDict(Dictionary<string, string> dict)
	{
		return Json.Serialize(dict);
	}

	private static Dictionary<string, object> Parse(string text)
	{
		return Json.Deserialize(text ?? string.Empty) as Dictionary<string, object> ?? new Dictionary<string, object>();
	}

	public static string WriteTempFile(string name, string text)
	{
		string path = Path.Combine(Application.persistentDataPath, name);
		File.WriteAllText(path, text);
		return path;
	}

	/// <summary>
	/// Tints any node with a color property: at once when duration is 0, else as a tween.
	/// </summary>
	public static void GoToColor(FNode node, float duration, Color color)
	{
		if (duration == 0)
		{
			((FMeshNode)node).color = color;
		}
		else
		{
			Go.to(node, duration, new TweenConfig().colorProp("color", color));
		}
	}

	/// <summary>
	/// Takes the place of a store popup that is up (the pattern book's, say), so it is not queued
	/// behind it.
	/// </summary>
	public static void ShowDisabledForToddler()
	{
		Core.storePopupManager.CloseThenShowPopup(new AlertPopup("Toddler Mode", "This is turned off\nin toddler mode.", 90, false));
	}

	public static void ShowNeedsCoins()
	{
		ShowNeeds("Not Enough Coins", "You need more coins\nfor that!");
	}

	public static void ShowNeedsBux()
	{
		ShowNeeds("Not Enough Bux", "You need more DiscoBux\nfor that!");
	}

	/// <summary>
	/// Cancel closes; the other button, relabelled Store, closes and opens the store, unless
	/// toddler mode shuts it.
	/// </summary>
	private static void ShowNeeds(string title, string message)
	{
		StoreAlertPopup popup = new StoreAlertPopup(title, message, 90, true);
		popup.okButton.mainLabel.text = "Store";
		popup.okButton.canTapWhileDisabled = true;
		popup.okButton.isEnabled = !Core.settingsData.toddlerModeOn;
		popup.okButton.SignalDisabledTap += (b) => ShowDisabledForToddler();
		popup.okButton.SignalTap += (b) => ShowStore();
		Core.storePopupManager.ShowPopup(popup);
	}

	public static void ShowStore()
	{
		Core.storePopupManager.ShowPopup(new StorePopup());
	}
}
