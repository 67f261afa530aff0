/// <summary>
/// Shows tutorial pages in turn: Next (or a tap outside) turns the page, and the last page has the
/// Ok button, so handlers added to okButton run once, at the end.
/// </summary>
public class TutorialPopup : AlertPopup
{
	private string[] _pages;
	private int _page;
	private SimpleButton _nextButton;

	public TutorialPopup(float height, string[] pages) : base(string.Empty, pages[0], height, false)
	{
		_pages = pages;
		contentContainer.AddChild(_nextButton = new SimpleButton("Next", 62, 30, SimpleButtonColor.Green));
		_nextButton.effectManager = Core.popupEffectManager;
		_nextButton.y = okButton.y;
		_nextButton.SignalTap += (b) => ShowPage(_page + 1);
		ShowPage(0);
	}

	private void ShowPage(int page)
	{
		messageLabel.text = _pages[_page = page];
		okButton.isVisible = page == _pages.Length - 1;
		_nextButton.isVisible = !okButton.isVisible;
	}

	public override void HandleBlockerTap()
	{
		if (okButton.isVisible) {
			base.HandleBlockerTap();
		} else {
			ShowPage(_page + 1);
		}
	}
}
