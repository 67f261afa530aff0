/*
 * Wraps Unity's Social API, backed by Google Play Games, for sign-in, score submission,
 * achievement unlocks and the leaderboard and achievement screens. Init activates the Play Games
 * platform, so it must run before the Social calls can reach Play Games. Both authenticate methods
 * refresh tiers through Core.tierManager once sign-in succeeds. Each submit, unlock and open
 * method first checks Social.localUser.authenticated. Submits and unlocks do nothing when signed
 * out, while the open methods show a sign-in popup instead.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardManager
{
		/// <summary>
		/// The leaderboard and achievement id strings are passed unchanged to the Social calls
		/// below.
		/// </summary>
		public static string totalAnimalsLB = "LEADERBOARD_TOTAL_ANIMALS_ID";
		public static string freedAnimalsLB = "LEADERBOARD_FREED_ANIMALS_ID";
		public static string carsPassedLB 	= "LEADERBOARD_CARS_PASSED_ID";
		public static string funkyCarsPassedLB 	= "LEADERBOARD_FUNKY_CARS_PASSED_ID";
		
		public static string achSmallZoo = "ACHIEVEMENT_SMALL_ZOO_ID";
		public static string achMediumZoo = "ACHIEVEMENT_MEDIUM_ZOO_ID";
		public static string achBigZoo = "ACHIEVEMENT_BIG_ZOO_ID";
		public static string achHugeZoo = "ACHIEVEMENT_HUGE_ZOO_ID";
		public static string achMegaZoo = "ACHIEVEMENT_MEGA_ZOO_ID";
		public static string achUltraZoo = "ACHIEVEMENT_ULTRA_ZOO_ID";
		public static string achSuperZoo = "ACHIEVEMENT_SUPER_ZOO_ID";
		public static string achEpicZoo = "ACHIEVEMENT_EPIC_ZOO_ID";
		
    public static void Init()
    {
        // Makes PlayGamesPlatform the Social.Active implementation, which the cast in
        // OpenLeaderboardWithId depends on.
        PlayGamesPlatform.Activate();
    }

	public static void Authenticate()
	{
		// authenticate user:
		Social.localUser.Authenticate((bool success)=> {
			DZDebug.Log ("User authenticated = "+success);
			if (success)
			{
				// Tiers are refreshed only on success; a failed sign-in is just logged.
				Core.tierManager.UpdateTiers();
				
			}
		});
    }


    public static void AuthenticateSilent()
    {
        // Silent sign-in needs the Play Games local user. If the cast gives null, no sign-in is
        // attempted and the method only logs.
        PlayGamesLocalUser user = Social.localUser as PlayGamesLocalUser;
        if (user == null)
        {
            DZDebug.Log("Cast Social.localUser to PlayGamesLocalUser and got null.");
            return;
        }


        // sign in silently, ie without a popup
        user.Authenticate((success) =>
        {
            DZDebug.Log("User authenticated = " + success);
            if (success)
            {
                Core.tierManager.UpdateTiers();

            }
        }, true);
    }

	public static void SubmitTotalAnimals(int animalCount)
	{
		// Check if user is already authenticated 
		if (Social.localUser.authenticated == true)
		{
			// When signed out, the score is dropped rather than queued. The callback only logs the
			// outcome.
			Social.ReportScore (animalCount, totalAnimalsLB, (bool success) =>
				{
					DZDebug.Log("Submit score for total animals ("+animalCount+") success = "+success);
				});
		}
	}
	
	public static void SubmitFreedAnimals(int animalCount)
	{
		// Check if user is already authenticated 
		if (Social.localUser.authenticated == true)
		{
			Social.ReportScore (animalCount, freedAnimalsLB, (bool success) =>
				{
					DZDebug.Log("Submit score for freed animals ("+animalCount+") success = "+success);
				});
		}
	}
	
	public static void SubmitCarsPassed(int carsPassed)
	{
		// Check if user is already authenticated 
		if (Social.localUser.authenticated == true)
		{
			Social.ReportScore (carsPassed, carsPassedLB, (bool success) =>
				{
					DZDebug.Log("Submit score for cars passed ("+carsPassed+") success = "+success);
				});
		}
	}
	
	public static void SubmitFunkyCarsPassed(int carsPassed)
	{
		// Check if user is already authenticated 
		if (Social.localUser.authenticated == true)
		{
			Social.ReportScore (carsPassed, funkyCarsPassedLB, (bool success) =>
				{
					DZDebug.Log("Submit score for funky cars passed ("+carsPassed+") success = "+success);
				});
		}
	}

	public static void OpenLeaderboards()
	{
		if (Social.localUser.authenticated == true)
		{
			Social.ShowLeaderboardUI();
		}
		else
			ShowGPGSSignIn("high scores");
	}
	
	public static void OpenLeaderboardWithId(string leaderboardId)
	{
		if (Social.localUser.authenticated == true)
		{
			var platform = Social.Active as PlayGamesPlatform;

	        // If Social.Active is not Play Games, nothing is shown, and no sign-in popup appears
	        // either.
	        if (platform != null)
	        {
	            platform.ShowLeaderboardUI(leaderboardId);
	        }
		}
		else
			ShowGPGSSignIn("high scores");
	}

	public static void OpenAchievements()
	{
		if (Social.localUser.authenticated == true)
		{
			Social.ShowAchievementsUI();
		}
		else
			ShowGPGSSignIn("achievements");
	}

	public static void UnlockAchievement(string achievementId)
	{
		if (Social.localUser.authenticated == true && achievementId != null)
		{
			// Reporting 100 percent progress fully unlocks the achievement; the callback ignores
			// the result. A null id is skipped.
			Social.ReportProgress(achievementId, 100.0f, (bool success) => {
			});
		}
	}
		
	public static void ShowGPGSSignIn(string gpgsAreaString)
	{
		GPGSSignInPopup popup = new GPGSSignInPopup(gpgsAreaString);
		Core.popupManager.ShowPopup(popup);
	}

	public static void HandleLeaderboardButton(string leaderboardID)
	{
		// The alert's own ok button is relabelled Cancel and coloured red, so the popup has three
		// choices.
		AlertPopup alertPopup = new AlertPopup("High Scores or\nAchievements?", string.Empty, 130f, false);
		alertPopup.okButton.mainLabel.text = "Cancel";
		alertPopup.okButton.color = SimpleButtonColor.Red;
		
		SimpleButton highScoresButton = new SimpleButton("High Scores", 90f, 30f, SimpleButtonColor.Cyan, false);
		SimpleButton achievementsButton = new SimpleButton("Achievements", 90f, 30f, SimpleButtonColor.Orange, false);
		// Offsets of 20 and -10 place the two 30-high buttons exactly one button height apart.
		highScoresButton.y = 20;
		achievementsButton.y = -10;
		
		alertPopup.AddChild(highScoresButton);
		alertPopup.AddChild(achievementsButton);
		Core.popupManager.ShowPopup(alertPopup);
		
		// Handlers are attached after the popup is shown. Each one closes this chooser before
		// opening the next view, which may itself be the sign-in popup when the user is signed
		// out.
		highScoresButton.SignalTap += (SimpleButton b) => {
			
			Core.popupManager.CloseCurrentPopup();
			OpenLeaderboardWithId(leaderboardID);
		};
		
		achievementsButton.SignalTap += (SimpleButton b) => {
			
			Core.popupManager.CloseCurrentPopup();
			LeaderboardManager.OpenAchievements();
		};
	}


}
