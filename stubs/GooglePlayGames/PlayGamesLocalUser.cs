// Stand-in for the Google Play Games player, not the real service: a silent sign-in answers no, a sign-in the player asks for answers yes.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			Authenticate(callback, false);
		}

		public void Authenticate(Action<bool> callback, bool silent)
		{
			authenticated |= !silent;
			callback(authenticated);
		}
	}
}
