/*
 * An alert popup that takes the store artwork as its background by detaching the one already built
 * and running Setup again.
 */
using UnityEngine;

public class StoreAlertPopup : AlertPopup
{
    public StoreAlertPopup(string title, string message, float height, bool canCancel) : base(title, message, height, canCancel)
    {
        bg.RemoveFromContainer();
        needsCoinsLabel = true;

        popupBGElementName = "UI/Store/StorePopupBG";
        Setup(Config.POPUP_WIDTH, height);
    }
}
