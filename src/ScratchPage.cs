using System.Collections.Generic;

/// <summary>
/// One rescue trip in a region: the grid of chips, the attempts left and what was found.
/// </summary>
public class ScratchPage : ExplorePage
{
	public RegionData region;
	public RegionTheme theme;
	public string basePath;
	public ScratchData scratchData = new ScratchData();
	public ChipGrid grid;

	public int scratchCount = Config.SCRATCHES_NORMAL;
	public int totalScratchesUsed;
	public int extraAttemptsBought;
	public int videoViews;

	public FSprite blocker;
	public OutOfAttemptsPopup ooaPopup;
	public RewardPopup rewardPopup;

	public List<AnimalData> animalsFound = new List<AnimalData>();
	public int coinsCollected;
	public int buxCollected;

	public ScratchPage(RegionData region)
	{
		this.region = region;
		theme = region.theme;
		basePath = "Explore/" + region.slug + "/";
		AddChild(grid = new ChipGrid(this));
	}

	public override void Show(float delay)
	{
		grid.Show(delay);
	}

	public override void Close()
	{
		grid.Close();
		base.Close();
	}

	public void UseScratch()
	{
		scratchCount--;
		totalScratchesUsed++;
	}

	public void HandleFoundToken(Token token)
	{
	}

	public void CollectToken(Token token)
	{
	}

	public void ShowScratchNumber(Chip chip)
	{
	}

	public void HandleOutOfScratchesTap()
	{
	}

	public void HandleOOAClose()
	{
	}

	public void HandleRewardClose()
	{
	}

	public void ShowGameOver(float delay)
	{
	}
}
