/// <summary>
/// "Please wait" while a purchase or restore runs; the billing result replaces it, so the backdrop
/// does not close it.
/// </summary>
public class PurchasingPopup : Popup
{
	public PurchasingPopup()
	{
		needsCoinsLabel = true;
		popupBGElementName = "UI/Store/StorePopupBG";
		Setup(Config.POPUP_WIDTH, 70);
		contentContainer.AddChild(new DualLabel(DZFonts.MEDIUM_BOLD, "Please wait...", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW));
	}

	public override void HandleBlockerTap()
	{
	}
}
