using System;

/// <summary>
/// Runs the tutorials, each once; what was done is kept in playerData.tutorialAccounts.
/// </summary>
public class Tutor
{
	public void HandleExploreSectionStart()
	{
	}

	public void DoAnimalpediaTutorial(Action then)
	{
		then();
	}

	public void DoNewspapersTutorial(Action then)
	{
		then();
	}

	public void DoLevelUpAnimalTutorial(AnimalData animal)
	{
	}

	public void GiveTrophyDisco(AnimalData animal, TrophyType trophy)
	{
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
