using System;

/// <summary>
/// Runs each tutorial once, marking it done in playerData.tutorialAccounts; its pages show only
/// while Config.SHOULD_SHOW_TUTORIALS. The first rescue counts as done once the player is back in
/// the zoo.
/// </summary>
public class Tutor
{
	private bool _isOnFirstExplore;

	/// <summary>
	/// Marks the tutorial done; the popup it shows, or null when it was done or tutorials are off.
	/// </summary>
	private TutorialPopup Do(string name, params string[] pages)
	{
		if (Core.playerData.tutorialAccounts.Get(name) == 1) return null;
		Core.playerData.tutorialAccounts.Set(name, 1);
		if (!Config.SHOULD_SHOW_TUTORIALS) return null;
		TutorialPopup popup = new TutorialPopup(100f, pages);
		Core.popupManager.ShowPopup(popup);
		return popup;
	}

	private void DoThen(Action then, string name, params string[] pages)
	{
		TutorialPopup popup = Do(name, pages);
		if (popup == null) {
			then();
		} else {
			popup.okButton.SignalTap += (b) => then();
		}
	}

	public void HandleExploreSectionStart()
	{
		_isOnFirstExplore = !HasDoneFirstExploreTutorial();
		if (_isOnFirstExplore && Config.SHOULD_SHOW_TUTORIALS) {
			Core.popupManager.ShowPopup(new TutorialPopup(100f, new string[] {
				"Welcome to your first\nrescue! Animals are\nhiding under the tiles.",
				"Tap tiles to uncover\nthem. Each animal hides\nin its own pattern.",
				"Find a whole pattern\nto rescue the animal\nbefore your attempts\nrun out!"
			}));
		}
	}

	/// <summary>
	/// Called by the zoo section each time it starts.
	/// </summary>
	public void HandleZooSectionStart()
	{
		if (_isOnFirstExplore) {
			_isOnFirstExplore = false;
			Do("FirstExplore", "Welcome back!\nYour rescued animals\nnow live in the zoo.", "They earn coins while\nthey are awake. Use the\ncoins for more rescues\nat the helipad!");
		}
		if (Core.zooData.penDatas.Count >= 5) {
			Do("FiveAnimal", "Five animals! Animals\nfall asleep after\na while and stop\nearning coins.", "Tap a pen to wake\nits animals, or throw\na disco to wake them\nall at once!");
		}
	}

	public void DoAnimalpediaTutorial(Action then)
	{
		DoThen(then, "Animalpedia", "This is the Animalpedia!\nIt shows the pattern\neach animal hides in.");
	}

	public void DoNewspapersTutorial(Action then)
	{
		DoThen(then, "Newspapers", "Reviewers visit each\nregion of your zoo.", "Rescue more animals\nfrom a region to get\nbetter reviews!");
	}

	public void DoLevelUpAnimalTutorial(AnimalData animal)
	{
		Do("LevelUpAnimal", "Your " + animal.titlePlural + "\nlevelled up!", "Bigger pens earn more\ncoins and stay awake\nlonger.");
	}

	/// <summary>
	/// A new trophy throws a disco of its minutes; the first time, a page tells why.
	/// </summary>
	public void GiveTrophyDisco(AnimalData animal, TrophyType trophy)
	{
		Do("TrophyDisco", "A " + trophy.name + " trophy for\nfreeing " + animal.titlePlural + "!", "Each new trophy throws\na disco party at\nyour zoo!");
		Core.accountant.StartDisco(trophy.discoMinutes * Constants.TICKS_IN_A_MINUTE);
	}

	public bool HasDoneFirstExploreTutorial()
	{
		return Core.playerData.tutorialAccounts.Get("FirstExplore") == 1;
	}

	/// <summary>
	/// The way back to the zoo blinks until the first rescue is done.
	/// </summary>
	public bool ShouldBlinkBackToZoo()
	{
		return !HasDoneFirstExploreTutorial();
	}

	/// <summary>
	/// The first rescue offers no extra attempts.
	/// </summary>
	public bool CanShowMoreAttemptsPopup()
	{
		return HasDoneFirstExploreTutorial();
	}
}
