// Stand-in for the Google Play Games editor client, not the real service.
namespace GooglePlayGames.BasicApi
{
	public class DummyClient : IPlayGamesClient
	{
	}
}
