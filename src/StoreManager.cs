/*
 * Wraps Unibill purchasing behind static state. Init subscribes the handlers below to Unibiller
 * events, starts initialisation, and builds tables keyed by full product id (prefix plus short id)
 * that give each product's kind and bux or coin amount. PurchaseItem shows a purchasing popup and
 * starts a purchase, guarded by PurchaseInProgress. The purchase and restore callbacks clear that
 * flag, grant currency or the zoopedia unlock through Core, and mostly replace the current popup
 * with an alert. For non-zoopedia products, that alert reopens the store when OK is tapped.
 */
using System;
using System.Collections.Generic;

public class StoreManager
{
    /// <summary>
    /// Set by onBillerReady; it is false until Unibill reports success and goes back to false after
    /// a critical error.
    /// </summary>
    public static bool StoreDataAvailable = false;
    /// <summary>
    /// Set in PurchaseItem and cleared by every purchase result and by restore completion;
    /// RestorePurchases itself never sets it.
    /// </summary>
    public static bool PurchaseInProgress = false;

    /// <summary>
    /// Joined with each short id in Init to form the keys used by every lookup dictionary.
    /// </summary>
    public static string StoreIdPrefix = "com.velrebex.discozoo.";

    /// <summary>
    /// Parallel arrays: index i of StoreBuxIds pairs with index i of StoreBuxValues, so bux2 grants
    /// 1000.
    /// </summary>
    public static string[] StoreBuxIds = new string[] { "bux0", "bux1", "bux2", "bux3" };
    public static int[] StoreBuxValues = new int[] { 10, 100, 1000, 2000 };

    public static string[] StoreCoinIds = new string[] { "coins0" };
    public static int[] StoreCoinValues = new int[] { 100000 };

    public static string ZoopediaId = "zoopedia";

    //============================================================
    public enum IAPType
    {
        /// <summary>
        /// Zero, the enum's default value; onPurchaseComplete sends it to its outer else branch.
        /// </summary>
        Invalid = 0,

        Bux,
        Coins,
        Zoopedia,

        /// <summary>
        /// Ends the list; Init maps no product id to it.
        /// </summary>
        Max,
    }

    /// <summary>
    /// Filled only by Init, and handlers read it through the indexer, so an id Init never added
    /// throws KeyNotFoundException instead of yielding Invalid.
    /// </summary>
    public static Dictionary<string, IAPType> IAPTypes = new Dictionary<string, IAPType>();
    public static Dictionary<string, int> BuxValues = new Dictionary<string, int>();
    public static Dictionary<string, int> CoinValues = new Dictionary<string, int>();

    /// <summary>
    /// Changed only through SetZoopediaPurchased, which never sets it back to false.
    /// </summary>
    static bool _zoopediaPurchased = false;

    //============================================================
    StoreManager()
    {}

    /// <summary>
    /// Call once before any purchase; handlers are attached with +=, so a second call would attach
    /// each of them twice.
    /// </summary>
    public static void Init()
    {
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onPurchaseComplete += onPurchaseComplete;
        Unibiller.onPurchaseFailed += onPurchaseFailed;
        Unibiller.onPurchaseCancelled += onPurchaseCancelled;
        Unibiller.onPurchaseRefunded += onPurchaseRefunded;
        Unibiller.onTransactionsRestored += onTransactionsRestored;

        Unibiller.Initialise();

        //------------------------------------------------------------
        //Bux
        for(int i = 0; i < StoreBuxIds.Length; ++i)
        {
            // For example, bux1 becomes StoreIdPrefix + "bux1", mapped to 100 bux and to the Bux
            // kind.
            string idString = StoreIdPrefix + StoreBuxIds[i];
            BuxValues[idString] = StoreBuxValues[i];
            IAPTypes[idString] = StoreManager.IAPType.Bux;
        }

        //Coins
        for (int i = 0; i < StoreCoinIds.Length; ++i)
        {
            string idString = StoreIdPrefix + StoreCoinIds[i];
            CoinValues[idString] = StoreCoinValues[i];
            IAPTypes[idString] = StoreManager.IAPType.Coins;
        }

        //Zoopedia
        IAPTypes[StoreIdPrefix + ZoopediaId] = StoreManager.IAPType.Zoopedia;
    }

    public static void onBillerReady(UnibillState result)
    {
        DZDebug.Log("onBillerReady(" + result + ")");

        // Any other UnibillState value leaves StoreDataAvailable unchanged.
        switch (result)
        {
            case UnibillState.SUCCESS:
                StoreDataAvailable = true;
                break;

            case UnibillState.SUCCESS_WITH_ERRORS:
                // Only the first entry of Errors is logged, so at least one entry must exist here.
                DZDebug.Log("Unibill error: " + Unibiller.Errors[0]);
                StoreDataAvailable = true;
                break;

            case UnibillState.CRITICAL_ERROR:
                DZDebug.Log("Unibill error: " + Unibiller.Errors[0]);
                StoreDataAvailable = false;
                break;
        }
    }

    //============================================================
    public static bool PurchaseItem(PurchasableItem item)
    {
        // Refuses a second purchase while one is pending; the caller gets false and no popup
        // changes.
        if (PurchaseInProgress)
        {
            return false;
        }

        // The purchasing popup stays up until one of the callbacks below replaces or closes it.
        Core.storePopupManager.CloseThenShowPopup(new PurchasingPopup());

        PurchaseInProgress = true;
        Unibiller.initiatePurchase(item);

        return true;
    }

    /// <summary>
    /// Neither checks nor sets PurchaseInProgress, though onTransactionsRestored clears it.
    /// </summary>
    public static void RestorePurchases()
    {
        Core.storePopupManager.CloseThenShowPopup(new PurchasingPopup());
        Unibiller.restoreTransactions();
    }

    /// <summary>
    /// Replaces the Euro symbol '€' (Unicode:8364) with '\u0080' (Unicode:128, which will display as '€' in AngelCode fonts).
    /// </summary>
    public static string AsciifyPrice(string priceStr)
    {
        string euroStr = ((char)8364).ToString();
        // For example, a price like "€0,99" becomes (char)128 followed by "0,99"; other characters
        // are kept.
        string asciiStr = priceStr.Replace(euroStr, ((char)128).ToString());

        return asciiStr;
    }

    //============================================================
    public static void onPurchaseCancelled(PurchasableItem item)
    {
        DZDebug.Log("StoreManager.onPurchaseCancelled(" + item.Id + ")");

        PurchaseInProgress = false;
        AlertPopup alert = new AlertPopup(string.Empty, "Your purchase was\ncancelled.", 80f, false);
        // Shifts the message 7 units down in an alert built with an empty title.
        alert.messageLabel.y += 7f;

        // Zoopedia alerts turn off store music and do not reopen the store; other products reopen
        // the store popup when OK is tapped.
        if (IAPTypes[item.Id] == IAPType.Zoopedia)
        {
            alert.shouldPlayStoreMusic = false;
        }
        else
        {
            alert.okButton.SignalTap += delegate(SimpleButton button)
            {
                Core.storePopupManager.ShowPopup(new StorePopup());
            };
        }

        Core.storePopupManager.CloseThenShowPopup(alert);
    }

    public static void onPurchaseComplete(PurchasableItem item)
    {
        DZDebug.Log("StoreManager.onPurchaseComplete(" + item.Id + ")");

        PurchaseInProgress = false;

        IAPType iapType = IAPTypes[item.Id];
        string alertBody = string.Empty;

        // Only Max and other unregistered enum values reach the inner else, since Init maps ids
        // only to Bux, Coins and Zoopedia.
        if (iapType != IAPType.Invalid)
        {
            if (iapType == IAPType.Bux)
            {
                int buxValue = BuxValues[item.Id];

                alertBody = "Here are your\n" + DZUtils.Commafy(buxValue.ToString()) + " DiscoBux!";

                // The change is labelled with the amount, for example IAP_Bux_1000.
                Core.accountant.ModifyBux(buxValue, "IAP_Bux_" + buxValue);

                if (Config.FLURRY_ENABLED)
                {
                    FlurryPlugin.instance.LogEvent("IAP", "Type", "Bux_" + buxValue);
                }
            }
            else if (iapType == IAPType.Coins)
            {
                int coinValue = CoinValues[item.Id];

                alertBody = "Here are your\n" + DZUtils.Commafy(coinValue.ToString()) + " Coins!";

                Core.accountant.ModifyCoins(coinValue, "IAP_Coin_" + coinValue);

                if (Config.FLURRY_ENABLED)
                {
                    FlurryPlugin.instance.LogEvent("IAP", "Type", "Coins_" + coinValue);
                }
            }
            else if (iapType == IAPType.Zoopedia)
            {
                alertBody = "You've unlocked all\nthe animal patterns!";
                SetZoopediaPurchased(true);

                if (Config.FLURRY_ENABLED)
                {
                    FlurryPlugin.instance.LogEvent("IAP", "Type", "Zoopedia");
                }
            }
            else
            {
                DZDebug.Log("Invalid IAP type in onPurchaseComplete: " + iapType);
                Core.storePopupManager.CloseCurrentPopup();
            }

            AlertPopup alert = new AlertPopup("Congratulations!", alertBody, 100f, false);

            // Same zoopedia rule as in onPurchaseCancelled.
            if (IAPTypes[item.Id] == IAPType.Zoopedia)
            {
                alert.shouldPlayStoreMusic = false;
            }
            else
            {
                alert.okButton.SignalTap += delegate(SimpleButton button)
                {
                    Core.storePopupManager.ShowPopup(new StorePopup());
                };
            }

            Core.storePopupManager.CloseThenShowPopup(alert);
        }
        else
        {
            DZDebug.Log("Invalid item id in onPurchaseComplete: " + item.Id);
            Core.storePopupManager.CloseCurrentPopup();
        }
    }

    public static void onPurchaseFailed(PurchasableItem item)
    {
        DZDebug.Log("StoreManager.onPurchaseFailed(" + item.Id + ")");

        PurchaseInProgress = false;
        AlertPopup alert = new AlertPopup(string.Empty, "Your purchase failed.", 80f, false);
        alert.messageLabel.y += 7f;

        // Unlike the other zoopedia alerts, this one leaves store music on; only the store-reopen
        // handler is skipped.
        if (IAPTypes[item.Id] != IAPType.Zoopedia)
        {
            alert.okButton.SignalTap += delegate (SimpleButton button)
            {
                Core.storePopupManager.ShowPopup(new StorePopup());
            };
        }

        Core.storePopupManager.CloseThenShowPopup(alert);
    }

    public static void onPurchaseRefunded(PurchasableItem item)
    {
        DZDebug.Log("StoreManager.onPurchaseRefunded(" + item.Id + ")");

        PurchaseInProgress = false;
        // Shows no alert and changes no currency or unlock; it only clears the flag and closes the
        // current popup.
        Core.storePopupManager.CloseCurrentPopup();
    }

    public static void onTransactionsRestored(bool success)
    {
        DZDebug.Log("StoreManager.onTransactionsRestored(" + success + ")");

        PurchaseInProgress = false;

        string title = "Restore Complete";
        string message = "Purchases restored\nsuccessfully!";
        // The success value chooses between two fixed title and message pairs.
        if (!success)
        {
            title = "Restore Failed";
            message = "There was a problem\nrestoring your purchases.\nPlease try again.";
        }

        // No store-reopen handler is attached, unlike the purchase result alerts.
        AlertPopup alert = new AlertPopup(title, message, 100f, false);
        Core.storePopupManager.CloseThenShowPopup(alert);
    }

    //============================================================
    public static void SetZoopediaPurchased(bool purchased)
    {
        // Only true is stored, so once unlocked, a call with false leaves both the field and
        // player data unchanged.
        if (purchased == false)
        {
            return;
        }

        _zoopediaPurchased = purchased;
        // Mirrors the flag into player data as an int, which is always 1 here because false
        // returned early.
        Core.playerData.zoopediaPurchased = purchased ? 1 : 0;
    }

    public static bool ZoopediaPurchased
    {
        // Returns only the static field, which starts false on each run until
        // SetZoopediaPurchased(true) is called.
        get { return _zoopediaPurchased; }
    }
}
