/*
 * Builds the in-app store. It shows a boxed column of Bux packs above a single coin pack, with
 * each pack a button that starts a purchase of its store item. Buttons are created only when
 * in-app purchases are enabled in config and store data is available, and otherwise one
 * explanatory label is shown. Every buy button made is recorded in buyButtons, so closing can
 * switch off touch on all of them at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class StorePopup : Popup
{
    public SimpleButton closeButton;

    /// <summary>
    /// Entry i styles the Bux pack at StoreBuxIds[i], so this array needs at least as many entries
    /// as there are Bux ids.
    /// </summary>
    static public SimpleButtonColor[] buxColors = new SimpleButtonColor[]
    {
        new SimpleButtonColor("Bux0", RXColor.GetColorFromHex(0x00BEF9), "UI/Store/StoreButton_Cyan3"),
        new SimpleButtonColor("Bux1", RXColor.GetColorFromHex(0x00AEF4), "UI/Store/StoreButton_Cyan2"),
        new SimpleButtonColor("Bux2", RXColor.GetColorFromHex(0x0097EA), "UI/Store/StoreButton_Cyan1"),
        new SimpleButtonColor("Bux3", RXColor.GetColorFromHex(0x08CFD5), "UI/Store/StoreButton_Seafoam")
    };

    static public SimpleButtonColor coinColor = new SimpleButtonColor("Coin0", RXColor.GetColorFromHex(0xEEBA09), "UI/Store/Store_CoinButton");

    public List<SimpleButton> buyButtons = new List<SimpleButton>();

    public StorePopup()
    {
        // The height is set before Setup, and Setup uses it as the popup's height.
        height = 214f;
        needsCoinsLabel = true;

        popupBGElementName = "UI/Store/StorePopupBG";
        Setup(Config.POPUP_WIDTH, height);

        var titleSprite = new FSprite("UI/Store/StoreTitle");
        titleSprite.y = height/2 - 14f;
        contentContainer.AddChild(titleSprite);
        RXWatcher.Watch(titleSprite);

        closeButton = new SimpleButton("Close", 50, 24, SimpleButtonColor.Orange);
        closeButton.SetPosition(-Config.HALF_WIDTH + 26, -Config.HALF_HEIGHT + 13 - y);
        contentContainer.AddChild(closeButton);
        // Every buy button and the close button stop taking touches before the store popup manager
        // closes the store.
        closeButton.SignalTap += (b) => {
            SetAllBuyButtonsTouchable(false);
            closeButton.button.isTouchable = false;
            Core.storePopupManager.CloseCurrentPopup();
        };



        if(Config.IAP_ENABLED)
        {
            if(StoreManager.StoreDataAvailable)
            {
                float buxBoxWidth = Config.POPUP_WIDTH - 14;
                float buxBoxHeight = 140;
                // The border boxes are anchored at top centre, so the y value is each box's top
                // edge. With a height of 214 the Bux box spans 81 down to -59, and the coin box
                // starts 3 below that, at -62, and reaches down to -99.
                var buxBoxSprite = AddBorderBox(0f, height/2 - 26, buxBoxWidth, buxBoxHeight);

                float coinBoxWidth = buxBoxSprite.width;
                float coinBoxHeight = 37;
                var coinBoxSprite = AddBorderBox(0, buxBoxSprite.y - buxBoxSprite.height - 3, coinBoxWidth, coinBoxHeight);

                // These two arrays are indexed by the same i as the Bux ids, so each must have at
                // least as many entries as StoreBuxIds.
                string[] buxIconNames = new string[]{"TinyBuxstack", "SmallBuxstack", "LargeBuxstack", "HugeBuxstack"};
                float[] buxIconYOffsets = new float[]{-2, -2, 0, 0};
                string coinIconName = "CoinStack";
                float coinIconYOffset = 0;


                SimpleButton iapButton;

                float buyButtonWidth = buxBoxSprite.width-4;
                float itemButtonHeight = 33;

                // The first button's centre is 3 below the box top. With the numbers above, four
                // buttons sit at 61.5, 27.5, -6.5 and -40.5, and the last one ends at -57, inside
                // the box.
                float curY = buxBoxSprite.y - 3 - itemButtonHeight/2;

                for(int i = 0; i < StoreManager.StoreBuxIds.Length; i++)
                {
                    string itemId = StoreManager.StoreIdPrefix + StoreManager.StoreBuxIds[i];
                    PurchasableItem iapItem = Unibiller.GetPurchasableItemById(itemId);


                    // A missing item is logged and skipped without moving curY, so the buttons
                    // after it close up with no gap.
                    if(iapItem != null)
                    {
                        var buxDescription = DZUtils.Commafy(StoreManager.StoreBuxValues[i].ToString()) + " " + DZFonts.BUX_CHAR;
                        var priceString = iapItem.localizedPriceString;
                        // A missing localized price is shown as the text "ERROR" instead of being
                        // passed on as null.
                        if(priceString == null) priceString = "ERROR";
                        iapButton = CreateIAPButton(buyButtonWidth, itemButtonHeight, priceString, buxDescription, buxIconNames[i], buxIconYOffsets[i], buxColors[i]);
                        iapButton.y = curY;
                        contentContainer.AddChild(iapButton);
                        RXWatcher.Watch(iapButton);
                        // iapItem is declared inside the loop body, so each button's handler buys
                        // its own item.
                        iapButton.SignalTap += (b) => {
                            StoreManager.PurchaseItem(iapItem);
                        };

                        curY -= itemButtonHeight + 1;
                    }
                    else
                    {
                        DZDebug.Log("ERROR: Couldn't find the IAP item with id = " + itemId);
                    }
                }

                string coinItemId = StoreManager.StoreIdPrefix + StoreManager.StoreCoinIds[0];
                PurchasableItem coinItem = Unibiller.GetPurchasableItemById(coinItemId);

                if(coinItem != null)
                {
                    var coinDescription = DZUtils.Commafy(StoreManager.StoreCoinValues[0].ToString()) + " " + DZFonts.COIN_CHAR;
                    var priceString = coinItem.localizedPriceString;
                    if(priceString == null) priceString = "ERROR";
                    // The coin button is centred 3 below the coin box's top, at -81.5 with the
                    // example numbers.
                    curY = coinBoxSprite.y - 3 - itemButtonHeight/2;
                    iapButton = CreateIAPButton(buyButtonWidth, itemButtonHeight, priceString, coinDescription, coinIconName, coinIconYOffset, coinColor);
                    iapButton.SetPosition(0, curY);
                    contentContainer.AddChild(iapButton);
                    RXWatcher.Watch(iapButton);
                    iapButton.SignalTap += (b) => {
                        StoreManager.PurchaseItem(coinItem);
                    };
                }
                else
                {
                    DZDebug.Log("ERROR: Couldn't find the IAP item with id = " + coinItemId);
                }
            }
            else
            {
                // Without store data, this label is the only content besides the title and the
                // close button.
                var errorLbl = new DualLabel(DZFonts.MEDIUM, "There was an error getting\nstore information. Check\nyour internet connection,\nyour device's settings, or\ntry again later.", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
                contentContainer.AddChild(errorLbl);
            }
        }
        else
        {
            var disabledLbl = new DualLabel(DZFonts.MEDIUM, "Store is currently\ndisabled for beta.");
            contentContainer.AddChild(disabledLbl);
        }
    }

    public override void Show(float delay)
    {
        base.Show(delay);

        closeButton.scale = 0;
        Go.to(closeButton, 0.3f, new TweenConfig().scaleXY(1).setDelay(delay + 0.1f).backOut());
    }

    void SetAllBuyButtonsTouchable(bool touchable)
    {
        foreach(var button in buyButtons)
        {
            button.button.isTouchable = touchable;
        }
    }

    FSliceSprite AddBorderBox(float boxX, float boxY, float boxW, float boxH)
    {
        var sprite = new FSliceSprite("UI/Rounded2_InnerShadow", boxW, boxH, 4, 4, 4, 4);
        sprite.alpha = 0.5f;

        // A top-centre anchor lets the caller stack boxes by each one's top edge.
        sprite.SetAnchor(0.5f, 1f);
        sprite.SetPosition(boxX, boxY);
        contentContainer.AddChild(sprite);
        RXWatcher.Watch(sprite);

        return sprite;
    }

    SimpleButton CreateIAPButton(float bWidth, float bHeight, string price, string description, string iconElem, float iconOffset, SimpleButtonColor buttonColor)
    {
        DZDebug.Log("CreateIAPButton: price = " + price + ", description = " + description);
        string itemPrice = StoreManager.AsciifyPrice(price);

        var button = new SimpleButton(description, bWidth, bHeight, buttonColor);
        button.AddSubLabel(new DualLabel(DZFonts.SMALL, itemPrice), 6, -4);

        // The text and the icon sit on opposite sides of centre, a quarter of the button width
        // minus 3 away from it.
        float iconsHalf = bWidth/4 - 3;
        button.mainLabel.x = iconsHalf;
        button.subLabel.x = iconsHalf;

        var sprite = new FSprite("UI/Store/" + iconElem);
        button.AddChild(sprite);

        sprite.x = -iconsHalf;
        sprite.y = iconOffset;

        RXWatcher.Watch(sprite);

        // Only buttons made through this method are put in the list that the close handler
        // disables.
        buyButtons.Add(button);

        return button;
    }

    public override void HandleBlockerTap()
    {
        // A tap outside the store runs the close button's handlers, if it has any.
        if(closeButton.SignalTap != null) closeButton.SignalTap.Invoke(closeButton);
    }
}
