using System.Collections.Generic;

/// <summary>
/// A newspaper grade: the share of a region's animals needed for it and the lines its review is
/// made of ([r] = region, [a] = animal, [as] = animals).
/// </summary>
public class ReviewScore
{
	public static ReviewScore F;
	public static ReviewScore APlus;
	public static List<ReviewScore> ScoreRankings;
	public static string GenericSuggestion = "I hope [r] gets more animals soon.";

	public float completionPercent;
	public string scoreStr;
	public RXStockpile<string> headers;
	public RXStockpile<string> positives;
	public RXStockpile<string> suggestions;

	public ReviewScore(string scoreStr, float completionPercent, RXStockpile<string> positives, RXStockpile<string> suggestions, params string[] headers)
	{
		this.scoreStr = scoreStr;
		this.completionPercent = completionPercent;
		this.positives = positives;
		this.suggestions = suggestions;
		this.headers = RXStockpile<string>.CreateEqual(headers);
	}

	/// <summary>
	/// Builds the grades from F to A+, ordered by completionPercent.
	/// </summary>
	public static void CreateStrings()
	{
		RXStockpile<string> positives = RXStockpile<string>.CreateEqual(new string[] {
			"The [as] were a joy to watch.",
			"I could watch the [a] all day.",
			"[r] has never looked better."
		});
		RXStockpile<string> suggestions = RXStockpile<string>.CreateEqual(new string[] {
			"I wish there were more [as].",
			"More [as] would make [r] shine.",
			"The [a] pen looked a little empty."
		});
		ScoreRankings = new List<ReviewScore> {
			(F = new ReviewScore("F", 0f, positives, suggestions, "A sad visit.", "Not much to see.")),
			new ReviewScore("D", 0.2f, positives, suggestions, "A slow start.", "Some promise."),
			new ReviewScore("C", 0.4f, positives, suggestions, "A fair day out.", "Worth a look."),
			new ReviewScore("B", 0.6f, positives, suggestions, "A fine zoo!", "A good time."),
			new ReviewScore("A", 0.8f, positives, suggestions, "A great zoo!", "Loved it!"),
			(APlus = new ReviewScore("A+", 1f, positives, suggestions, "Perfect!", "The best zoo around!"))
		};
	}
}
