// Stand-in for the Google Play Games Android client, not the real service.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
	}
}
