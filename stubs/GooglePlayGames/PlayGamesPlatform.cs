// Stand-in for the Google Play Games platform, not the real service: sign-in is local, scores and progress go nowhere (Social notes them), and each screen asked for is noted.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static List<string> shownScreens = new List<string>();

		PlayGamesLocalUser _localUser = new PlayGamesLocalUser();

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser
		{
			get { return _localUser; }
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(_localUser.authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			callback(_localUser.authenticated);
		}

		public void ShowLeaderboardUI()
		{
			ShowLeaderboardUI("all");
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			shownScreens.Add("leaderboard " + leaderboardId);
		}

		public void ShowAchievementsUI()
		{
			shownScreens.Add("achievements");
		}
	}
}
