using System.Collections.Generic;

/// <summary>
/// The game's small helpers on ints, strings and string dictionaries.
/// </summary>
public static class DZExtensions
{
	public static string PluralS(this int count)
	{
		return count == 1 ? string.Empty : "s";
	}

	public static string ToUpperFirstLetter(this string text)
	{
		return text.Length == 0 ? text : char.ToUpper(text[0]) + text.Substring(1);
	}

	/// <summary>
	/// A missing key or a value that is not a number gives the default.
	/// </summary>
	public static int GetInt(this Dictionary<string, string> dict, string key, int defaultValue)
	{
		string value;
		int result;
		return dict.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
	}

	public static long GetLong(this Dictionary<string, string> dict, string key, long defaultValue)
	{
		string value;
		long result;
		return dict.TryGetValue(key, out value) && long.TryParse(value, out result) ? result : defaultValue;
	}
}
