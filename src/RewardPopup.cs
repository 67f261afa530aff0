/*
 * Announces a rescued animal and applies the rescue as soon as the popup is built. The constructor
 * reveals the main token's animal, awards 5 XP, and either frees the animal when its pen is full
 * or adds it to the zoo, choosing the matching level bar and button. Parts scale in on staggered
 * delays. Once the level bar has grown, ShowLevelBar plays it and starts a tutorial or trophy on a
 * level-up. Either button closes the popup and carries the collected tokens away with it, and the
 * page is notified when the blocker fade ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardPopup : FContainer
{
    public FSprite bgSprite;
    public DualLabel youGotLabel, animalTitle;
    public SimpleButton addButton;
    public AnimalData animal;
	
    ScratchPage scratchPage;
    
	List<AnimalToken> tokensToCollect;
	
	public CircularParticleSystem rewardPS;
	
	public FContainer levelBar;
	
	public int freedomCoins = 0;
	
	public bool didLevelUp;
	
	public AnimalToken mainToken;
	
    public RewardPopup(ScratchPage scratchPage, AnimalToken mainToken, List<AnimalToken> tokensToCollect)
    {
        this.scratchPage = scratchPage;
		
		this.mainToken = mainToken;
		
		this.tokensToCollect = tokensToCollect;
		
		mainToken.tokenAnimal.Reveal();
		
		float y = -3.0f;
		
		// make a graphic that points at the main animal
		// that we rescued
		AddChild(rewardPS = new CircularParticleSystem(mainToken.animal.bigElement, 65f, 0.5f, 100.0f, 70f, 35));
		rewardPS.shouldRotate = true;
		rewardPS.y = y;
		
		rewardPS.particleDef.startColor = new Color(1, 1, 1, 0.5f);
		rewardPS.particleDef.endColor = new Color(1, 1, 1, 0);
		
		rewardPS.shader = FShader.Additive;
		
        AddChild(bgSprite = new FSprite(scratchPage.basePath + "RewardPopup"));
		bgSprite.y = y;
		
        // The title comes from the first token to collect, so tokensToCollect must not be empty;
        // the particle ring uses mainToken's animal instead.
        animal = tokensToCollect[0].animal;
		
        RegionTheme theme = scratchPage.theme;
		
        AddChild(youGotLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "YOU RESCUED " + animal.titleArticle.ToUpper(), theme.lightTextColor, DZColors.TEXT_SHADOW));
        AddChild(animalTitle = new DualLabel(DZFonts.MEDIUM_BOLD, animal.title.ToUpper() + "!", theme.whiteTextColor, DZColors.TEXT_SHADOW));
		
		animalTitle.shadowLabel.y += 0.5f;
		
        animalTitle.scale = 2.0f;
        
		// +5 for collecting a new animal
		Core.playerData.IncreaseXP(5);
		
		PenData pen = Core.zooData.GetPenForAnimal(animal);
		// A full pen means the animal is freed rather than added. The payout is read and the
		// freedom bar is built before Free() is called, and tapping RELEASE pays that payout.
		if (pen != null && pen.count == Config.MAX_ANIMALS_PER_PEN) {
	        // if the animal's pen is full
			
			freedomCoins = animal.GetFreedomCoins();
			
			
		    AddChild(levelBar = new AniFreedomLevelBar(animal, true));
			
	        AddChild(addButton = new SimpleButton("RELEASE", 80, 30, SimpleButtonColor.Green, true));
		
			addButton.AddSubLabel(new DualLabel(DZFonts.SMALL_BOLD, "+" + DZUtils.Commafy(freedomCoins.ToString()) + DZFonts.SPACE_COIN, 
				DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW), 4, -3.0f);
		
	        addButton.SignalTap += HandleDonateTap;
        
			// Freeing happens here, before any tap, and the leaderboard receives the zoo's freed
			// total straight away.
			animal.Free();
			
			// try to resubmit, in case they earned more $ in other regions
			int freedCount = Core.zooData.GetZooFreedCount();
			LeaderboardManager.SubmitFreedAnimals(freedCount);

			didLevelUp = ((AniFreedomLevelBar)levelBar).IsLevelUp();
		} else {
			// if the animal gets rescued, but doesn't end up free
			
		    AddChild(levelBar = new AniSingleLevelBar(pen, true));
			
	        AddChild(addButton = new SimpleButton("ADD TO ZOO", 80, 30, SimpleButtonColor.Green, true));
	        addButton.SignalTap += HandleAddTap;
		
			// The animal joins the zoo here; the ADD TO ZOO tap only plays a sound and closes.
			Core.zooData.AddAnimalToZoo(animal);
			
			didLevelUp = ((AniSingleLevelBar)levelBar).IsLevelUp();
		}
		
		float levelUpDelay = 0.0f;
		// A level-up holds the button back an extra 0.9 s, so it appears at 1.6 s instead of 0.7
		// s.
		if (didLevelUp) {
			levelUpDelay += 0.9f;
		}
		
		youGotLabel.y = y + 65;
        animalTitle.y = youGotLabel.y - 11;
		levelBar.y = y - 23;
        addButton.y = y - 52.25f;
		
		FXPlayer.RewardPopupOpen(0.3f);
		
		rewardPS.scale = 0.0f;
		Go.to(rewardPS, 0.4f, new TweenConfig().setDelay(0.3f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
        bgSprite.scale = 0.0f;
        Go.to(bgSprite, 0.4f, new TweenConfig().setDelay(0.3f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));

        youGotLabel.scale = 0.0f;
        Go.to(youGotLabel, 0.4f, new TweenConfig().setDelay(0.5f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
        animalTitle.scale = 0.0f;
        Go.to(animalTitle, 0.4f, new TweenConfig().setDelay(0.6f).floatProp("scale", 2f).setEaseType(EaseType.BackOut));

        addButton.scale = 0.0f;
        Go.to(addButton, 0.4f, new TweenConfig().setDelay(0.7f + levelUpDelay).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
        levelBar.scale = 0.0f;
        Go.to(levelBar, 0.4f, new TweenConfig().setDelay(0.5f).floatProp("scale", 1f).setEaseType(EaseType.BackOut)
			.onComplete(ShowLevelBar));
    }
	
	/// <summary>
	/// Runs when the level bar finishes scaling in, at 0.9 s; the bar's concrete type picks which
	/// follow-up runs on a level-up.
	/// </summary>
	private void ShowLevelBar(AbstractTween obj) {
		if (levelBar is AniSingleLevelBar) {
			((AniSingleLevelBar)levelBar).Show();
			if (didLevelUp) {
				Core.tutor.DoLevelUpAnimalTutorial(animal);
			}
		} else if (levelBar is AniFreedomLevelBar) {
			((AniFreedomLevelBar)levelBar).Show();
			if (didLevelUp) {
				TrophyType newTrophy = ((AniFreedomLevelBar)levelBar).newTrophy;
				Core.tutor.GiveTrophyDisco(animal, newTrophy);
			}
		}
	}
	
    private void HandleAddTap (SimpleButton button)
    {
		FXPlayer.AddAnimalToZoo();
        Close(0);
    }
	
    /// <summary>
    /// Pays the freedom coins computed in the constructor.
    /// </summary>
    private void HandleDonateTap (SimpleButton button)
    {
		FXPlayer.DonateAnimalTap();
        Core.accountant.ModifyCoins(freedomCoins, "freeAnimal");
        Close(0);
    }
	
    private void Close(float delay) {
		
		addButton.button.isTouchable = false;
		
		// Moves each token into this popup at the same on-screen spot, so it shrinks and fades out
		// with the popup.
		for (int i = 0; i < tokensToCollect.Count; i++) {
			Token token = tokensToCollect[i];
			Vector2 pos = OtherToLocal(token, Vector2.zero);
			token.SetPosition(pos);
			
			AddChild(token);
		}
		
		
		// Clears other blocker tweens so that this fade's completion is what hands control back to
		// the page.
		Go.killAllTweensWithTarget(scratchPage.blocker);
		
		Go.to(rewardPS, 0.25f, new TweenConfig().setDelay(delay).floatProp("scale", 0f));

		Go.to(scratchPage.blocker, 0.5f, new TweenConfig().setDelay(delay).floatProp("alpha", 0).onComplete(HandleCloseComplete));
		
		Go.to(this, 0.4f, new TweenConfig().setDelay(delay).floatProp("scale", 0.7f).setEaseType(EaseType.BackIn));
		Go.to(this, 0.4f, new TweenConfig().setDelay(delay).floatProp("alpha", 0).removeWhenComplete());
    }
	
	private void HandleCloseComplete(AbstractTween obj) {
		scratchPage.rewardPopup = null;
		scratchPage.blocker.RemoveFromContainer();
		
		scratchPage.HandleRewardClose();
	}
}
