// Stand-in for the Google Play Games client interface, not the real service: nothing is asked of a client here.
namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
	}
}
