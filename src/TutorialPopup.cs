/// <summary>
/// Shows tutorial pages with an Ok button.
/// </summary>
public class TutorialPopup : AlertPopup
{
	public TutorialPopup(float height, string[] pages) : base(string.Empty, string.Join("\n\n", pages), height, false)
	{
	}
}
