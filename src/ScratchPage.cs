using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One rescue trip in a region: the top bar with the attempts left, a tab per hidden animal and the
/// bux tab, the grid of chips, and the blocker under the out-of-attempts, reward and game-over
/// popups. Found tokens light their tab's dots; finished patterns are collected after a moment.
/// </summary>
public class ScratchPage : ExplorePage
{
	public RegionData region;
	public RegionTheme theme;
	public string basePath;
	public ScratchData scratchData;
	public ChipGrid grid;
	public ScratchTopBar topBar;
	public List<ScratchTab> tabs = new List<ScratchTab>();

	public int scratchCount = Config.SCRATCHES_NORMAL;
	public int totalScratchesUsed;
	public int extraAttemptsBought;
	public int videoViews;

	public FSliceButton blocker;
	public OutOfAttemptsPopup outOfAttemptsPopup;
	public RewardPopup rewardPopup;

	public List<AnimalData> animalsFound = new List<AnimalData>();
	public int coinsCollected;
	public int buxCollected;

	private int _collectsPending;
	private bool _isOutOfChipsOffered;

	public ScratchPage(RegionData region)
	{
		this.region = region;
		theme = region.theme;
		basePath = "Explore/" + region.slug + "/";
		scratchData = new ScratchData(region);

		AddChild(topBar = new ScratchTopBar(region, scratchCount));
		topBar.y = height / 2 - Config.SCRATCH_TOPBAR_HEIGHT / 2;

		foreach (AnimalData animal in scratchData.animals) {
			tabs.Add(new AnimalScratchTab(this, animal));
		}
		tabs.Add(new BuxScratchTab(this));
		float tabSpacing = Mathf.Min(Config.SCRATCH_TAB_WIDTH, width / tabs.Count);
		for (int i = 0; i < tabs.Count; i++) {
			tabs[i].SetPosition((i - (tabs.Count - 1) / 2f) * tabSpacing, topBar.y - Config.SCRATCH_TOPBAR_HEIGHT / 2 - Config.SCRATCH_TAB_HEIGHT / 2);
			AddChild(tabs[i]);
		}

		// The grid sits in the scratch area, whose centre the popups take as -SCRATCH_TAB_HEIGHT/2.
		AddChild(grid = new ChipGrid(this));
		grid.y = -Config.SCRATCH_TAB_HEIGHT / 2;

		blocker = new FSliceButton(Config.WIDTH, Config.HEIGHT, "Box", "Box");
		blocker.sprite.color = Color.black;
		ListenForUpdate(HandleUpdate);
	}

	/// <summary>
	/// With no attempts and no covered chip left (each attempt uncovers one) no tap can end the
	/// trip, so the out-of-attempts popup opens by itself, once.
	/// </summary>
	private void HandleUpdate()
	{
		if (!_isOutOfChipsOffered && scratchCount == 0 && totalScratchesUsed == grid.chipCount) {
			HandleOutOfScratchesTap();
			_isOutOfChipsOffered = outOfAttemptsPopup != null;
		}
	}

	public override void Show(float delay)
	{
		grid.Show(delay);
		topBar.alpha = 0;
		Go.to(topBar, 0.3f, new TweenConfig().setDelay(delay).alpha(1));
		for (int i = 0; i < tabs.Count; i++) {
			tabs[i].scale = 0;
			Go.to(tabs[i], 0.3f, new TweenConfig().setDelay(delay + 0.3f + i * 0.1f).scaleXY(1).backOut());
		}
	}

	public override void Close()
	{
		grid.Close();
		Go.to(this, 0.3f, new TweenConfig().alpha(0).removeWhenComplete());
	}

	public void UseScratch()
	{
		scratchCount--;
		totalScratchesUsed++;
		topBar.scratchCount = scratchCount;
	}

	/// <summary>
	/// A found animal or bux lights its tab's dot. Coins and bux, and an animal whose pattern is
	/// complete, are collected after AUTO_COLLECT_DELAY, or wait for a tap when auto-collect is off.
	/// </summary>
	public void HandleFoundToken(Token token)
	{
		AnimalToken animalToken = token as AnimalToken;
		CoinToken coinToken = token as CoinToken;
		if (animalToken != null) {
			tabs[scratchData.animals.IndexOf(animalToken.animal)].ShowFoundDot();
			if (!animalToken.connectedTokens.TrueForAll(t => t.chip != null)) return;
		} else if (coinToken == null) {
			return;
		} else if (coinToken.coinType == CoinType.Bux1) {
			tabs[tabs.Count - 1].ShowFoundDot();
		}

		if (animalToken != null ? Config.SHOULD_ANIMALS_AUTO_COLLECT : Config.SHOULD_COINS_AUTO_COLLECT) {
			float time = Config.AUTO_COLLECT_DELAY;
			_collectsPending++;
			token.ListenForUpdate(() => {
				time -= Time.deltaTime;
				if (time <= 0 && rewardPopup == null) {
					token.RemoveListenForUpdate();
					_collectsPending--;
					CollectToken(token);
				}
			});
		} else if (animalToken != null) {
			animalToken.connectedTokens.ForEach(t => t.chip.canBeCollected = true);
		} else {
			token.chip.canBeCollected = true;
		}
	}

	/// <summary>
	/// Coins and bux go to the wallet and the trip's totals; an animal opens its reward popup.
	/// </summary>
	public void CollectToken(Token token)
	{
		CoinToken coinToken = token as CoinToken;
		if (coinToken != null) {
			token.chip.hasBeenCollected = true;
			token.chip.canBeCollected = false;
			int coins = coinToken.coinType.coins;
			if (coins < 0) buxCollected -= coins;
			else coinsCollected += coins;
			FXPlayer.Tip_Collect(coinToken.coinType);
			Core.sectionEffectManager.DoCoinBurst(token.LocalToOther(Vector2.zero, Core.sectionEffectManager), coins, "rescue_" + region.slug);
			Go.to(token, 0.3f, new TweenConfig().scaleXY(0).alpha(0).removeWhenComplete());
		} else {
			AnimalToken animalToken = token as AnimalToken;
			animalToken.connectedTokens.ForEach(t => {
				t.chip.hasBeenCollected = true;
				t.chip.canBeCollected = false;
				t.MarkChip();
			});
			animalsFound.Add(animalToken.animal);
			ShowBlocker(0);
			AddChild(rewardPopup = new RewardPopup(this, animalToken, animalToken.connectedTokens));
			rewardPopup.y = grid.y;
		}
	}

	/// <summary>
	/// Floats the attempts left up from the tapped chip and pulses the top bar's number.
	/// </summary>
	public void ShowScratchNumber(Chip chip)
	{
		DualLabel label = new DualLabel(DZFonts.MEDIUM_BOLD, scratchCount.ToString(), theme.whiteTextColor, DZColors.TEXT_SHADOW);
		label.SetPosition(chip.LocalToOther(Vector2.zero, this));
		AddChild(label);
		Go.to(label, 0.8f, new TweenConfig().y(label.y + 20).alpha(0).removeWhenComplete());
		topBar.PulseAttemptsNumber();
	}

	/// <summary>
	/// Offers more attempts, once what was found has been collected.
	/// </summary>
	public void HandleOutOfScratchesTap()
	{
		if (outOfAttemptsPopup != null || rewardPopup != null || _collectsPending > 0) return;
		ShowBlocker(0);
		AddChild(outOfAttemptsPopup = new OutOfAttemptsPopup(this));
		outOfAttemptsPopup.Show(0);
	}

	public void HandleOutOfAttemptsClose()
	{
		topBar.scratchCount = scratchCount;
	}

	public void HandleRewardClose()
	{
		topBar.PulseAttemptsNumber();
	}

	public void ShowGameOver(float delay)
	{
		ShowBlocker(delay);
		GameOverPopup popup = new GameOverPopup(this);
		AddChild(popup);
		popup.Show(delay);
	}

	private void ShowBlocker(float delay)
	{
		Go.killAllTweensWithTarget(blocker);
		AddChild(blocker);
		blocker.alpha = 0;
		Go.to(blocker, 0.3f, new TweenConfig().setDelay(delay).alpha(0.6f));
	}
}
