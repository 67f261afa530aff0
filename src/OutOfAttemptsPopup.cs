/*
 * Offers more scratches once a rescue trip runs out. The player can watch a rewarded video or
 * spend bux for the same number of extra attempts, or choose to finish. Show sizes the offer,
 * hides both offer buttons when it is zero, and wires up the buttons. Each successful path sets
 * didBuyMore, locks the buttons and calls Close. Close fades the page's blocker and the popup
 * together; when the blocker fade ends, HandleCloseComplete either hands the scratches to the page
 * or reveals the grid and moves to game over.
 */
using UnityEngine;

public class OutOfAttemptsPopup : FContainer {
    
    public FContainer boxContainer;
	
    public FSprite boxSprite;
    
    public DualLabel outOfAttemptsLabel, rescuedLabel;
	
    public SimpleButton moreFreeButton, buyMoreButton, doneButton;
	
	/// <summary>
	/// Set once attempts are earned by video or bux; it decides both the closing sound and the
	/// branch HandleCloseComplete takes.
	/// </summary>
	public bool didBuyMore = false;
	
	public int scratchesToBuy = 0;
	
    ScratchPage scratchPage;
    
    public OutOfAttemptsPopup(ScratchPage scratchPage) {
        this.scratchPage = scratchPage;
    }
    
    public void Show(float delay) {
		
		FXPlayer.OpenMoreAttempts(delay);
		
		RegionTheme theme = scratchPage.theme;
        
        float scratchAreaCenter = -Config.SCRATCH_TAB_HEIGHT/2.0f;
        
        this.AddChild(outOfAttemptsLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "You're out of\nrescue attempts :(", theme.whiteTextColor, DZColors.TEXT_SHADOW));
        
        // Offers whatever room is left under the cap, at most SCRATCHES_EXTRA and never below 0.
        // With an extra of 3 and a max of 10, 6 used gives 3, 9 used gives 1, and 10 used gives 0.
        scratchesToBuy = Mathf.Max(0, Mathf.Min(Config.SCRATCHES_EXTRA, Config.SCRATCHES_MAX - scratchPage.totalScratchesUsed));
        
        float buySpacing = 8.0f;
        
        // These labels use the count from before the tutorial check below can zero it, but a zero
        // count hides both buttons anyway.
        this.AddChild(moreFreeButton = new SimpleButton("Get " + scratchesToBuy + " free\nattempt" + scratchesToBuy.PluralS(), 72 - buySpacing, 42, SimpleButtonColor.Cyan));
        this.AddChild(buyMoreButton = new SimpleButton("Buy " + scratchesToBuy + " more\nattempt" + scratchesToBuy.PluralS(), 72 + buySpacing, 42, SimpleButtonColor.Pink));
        this.AddChild(doneButton = new SimpleButton("I'm\ndone", 90, 38, SimpleButtonColor.Green));
        
        
        float buttonXExtent = 37;
        
		if (!Core.tutor.CanShowMoreAttemptsPopup())
			scratchesToBuy = 0;
		
		float doneDelay;
		// With nothing to offer, only the done button shows, centered, and it scales in sooner.
		if (scratchesToBuy == 0) {
			doneDelay = 0.4f;
			buyMoreButton.isVisible = false;
			moreFreeButton.isVisible = false;
			doneButton.SetPosition(0, scratchAreaCenter - 20);
			
		} else {
			doneDelay = 0.5f;
			moreFreeButton.SetPosition(-buttonXExtent - buySpacing/2, scratchAreaCenter - 14);
	        buyMoreButton.SetPosition(buttonXExtent - buySpacing/2, scratchAreaCenter - 14);
	        doneButton.SetPosition(0, buyMoreButton.y - 42);
			
			// The bux price depends on how many purchases this page has made;
			// MORE_ATTEMPTS_BUX_COST needs an entry for the current extraAttemptsBought or the
			// lookup is out of range.
			int cost = Config.MORE_ATTEMPTS_BUX_COST[scratchPage.extraAttemptsBought];
			
			buyMoreButton.AddSubLabel(new DualLabel(DZFonts.SMALL_BOLD, cost.ToString() + DZFonts.MULTIPLY_X_CHAR + DZFonts.BUX_CHAR, Color.white, DZColors.TEXT_SHADOW), 5, -8);
			
			buyMoreButton.SignalTap += HandleBuyMoreTap;
			buyMoreButton.scale = 0.0f;
	        Go.to(buyMoreButton, 0.3f, new TweenConfig().setDelay(delay + 0.3f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
			
			// Without an available video, the button stays tappable while disabled, so taps reach
			// the no-offers notice.
			if (!Config.VUNGLE_ENABLED || !Vungle.isAdvertAvailable())
				moreFreeButton.isEnabled = false;
			moreFreeButton.canTapWhileDisabled = true;
			
			moreFreeButton.SignalTap += HandleMoreFreeTap;
			moreFreeButton.SignalDisabledTap += HandleDisabledMoreFreeTap;
			moreFreeButton.scale = 0.0f;
	        Go.to(moreFreeButton, 0.3f, new TweenConfig().setDelay(delay + 0.4f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		}
        
        outOfAttemptsLabel.y = scratchAreaCenter + 29;
        outOfAttemptsLabel.scale = 0.0f;
        Go.to(outOfAttemptsLabel, 0.3f, new TweenConfig().setDelay(delay + 0.2f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
        
        doneButton.scale = 0.0f;
        Go.to(doneButton, 0.3f, new TweenConfig().setDelay(delay + doneDelay).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
        
        doneButton.SignalTap += HandleDoneTap;
    }
	
	private void HandleMoreFreeTap (SimpleButton button)
	{
		AlertPopup popup = new AlertPopup("Watch a Video?",
			"Would you like to watch\na short video for " + scratchesToBuy + "\nmore attempt" + scratchesToBuy.PluralS() + "?", 100, true);
		
		// Subscribes only after the player agrees, and the handler unsubscribes itself on its
		// first call, so each confirmation grants at most one reward.
		popup.okButton.SignalTap += delegate(SimpleButton ok) {
			Vungle.onAdViewedEvent += HandleAdViewedEvent;
			Vungle.displayIncentivizedAdvert(false, "");
		};
		
		Core.popupManager.ShowPopup(popup);
	}
	
	private void HandleDisabledMoreFreeTap (SimpleButton button)
	{
		AlertPopup popup = new AlertPopup("No Free Offers",
			"Sorry, no free offers\nat this time. Check\nback later!", 100, false);
		Core.popupManager.ShowPopup(popup);
	}
	
    private void HandleBuyMoreTap (SimpleButton button) {
		
		int cost = Config.MORE_ATTEMPTS_BUX_COST[scratchPage.extraAttemptsBought];
		
		if (Core.playerData.bux >= cost) {
			// Incremented before logging, so the first purchase logs bux_1; the buttons are then
			// locked while the popup closes.
			scratchPage.extraAttemptsBought++;
			
			if (Config.FLURRY_ENABLED) FlurryPlugin.instance.LogEvent("ExtraAttempts", "Get", "bux_" + scratchPage.extraAttemptsBought);
			
			moreFreeButton.button.isTouchable = false;
			buyMoreButton.button.isTouchable = false;
			doneButton.button.isTouchable = false;
			
			didBuyMore = true;
			
			Core.accountant.ModifyBux(- cost, "MoreAttempts");
			Close(0);
		} else {
			DZUtils.ShowNeedsBux();
		}
		
    }
	
    private void HandleDoneTap (SimpleButton button)
    {
		moreFreeButton.button.isTouchable = false;
		buyMoreButton.button.isTouchable = false;
		doneButton.button.isTouchable = false;
        Close(0);
        
        FXPlayer.RescueDone();
    }
	
	private void HandleAdViewedEvent(double viewTime, double adLength) {
		
		Vungle.onAdViewedEvent -= HandleAdViewedEvent;
		
		// Only a video watched for its full length grants the attempts; a shorter view just ends
		// the subscription.
		if (viewTime >= adLength) {
			
			scratchPage.videoViews++;
			
			if (Config.FLURRY_ENABLED) FlurryPlugin.instance.LogEvent("ExtraAttempts", "Get", "vungle_" + scratchPage.videoViews);
			
			moreFreeButton.button.isTouchable = false;
			buyMoreButton.button.isTouchable = false;
			doneButton.button.isTouchable = false;
			
			didBuyMore = true;
			
			AlertPopup popup = new AlertPopup("Thanks For Watching", "Here are " + scratchesToBuy + " more attempt" + scratchesToBuy.PluralS() + "!", 80, false);
			popup.okButton.SignalTap += delegate(SimpleButton ok2) {
				Close(0.0f);
			};
			
			Core.popupManager.ShowPopup(popup);
		}
	}
	
    private void Close(float delay) {
		RemoveListenForUpdate();
		
		if (didBuyMore)
			FXPlayer.GotMoreAttempts();
		
		// Stops other tweens on the shared blocker so none compete with this fade, whose
		// completion drives HandleCloseComplete.
		Go.killAllTweensWithTarget(scratchPage.blocker);
		Go.to(scratchPage.blocker, 0.5f, new TweenConfig().setDelay(delay).floatProp("alpha", 0).onComplete(HandleCloseComplete));
		
		Go.to(this, 0.3f, new TweenConfig().setDelay(delay).floatProp("scale", 0.3f).setEaseType(EaseType.BackIn));
		Go.to(this, 0.3f, new TweenConfig().setDelay(delay).floatProp("alpha", 0).removeWhenComplete());
		
		
    }
	
	/// <summary>
	/// Runs after the blocker fade. Bought attempts remove the blocker, add scratchesToBuy to the
	/// page's count and let the page resume. Otherwise the remaining tokens are uncovered, and game
	/// over is shown with the reveal duration passed along.
	/// </summary>
	private void HandleCloseComplete(AbstractTween obj) {
		
		if (didBuyMore) {
			scratchPage.outOfAttemptsPopup = null;
			scratchPage.blocker.RemoveFromContainer();
			
			scratchPage.scratchCount += scratchesToBuy;
			scratchPage.HandleOutOfAttemptsClose();
			
		} else {
			
			// show the full grid to reveal
	        scratchPage.grid.Reveal();
	        
			float revealDuration = Config.ANIMAL_REVEAL_DURATION;
			
			scratchPage.outOfAttemptsPopup = null;
			
			scratchPage.HandleOutOfAttemptsClose();
			
			scratchPage.ShowGameOver(revealDuration);
		}
		
	}
	
}
