/*
 * Picks the Play Games client for the current runtime: a DummyClient inside the Unity editor and
 * an AndroidClient in a built player.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace GooglePlayGames
{
  /// <summary>
  /// Factory for production implementations.
  /// </summary>
  internal class PlayGamesClientFactory
  {
    internal static IPlayGamesClient GetPlatformPlayGamesClient()
    {
      if (Application.isEditor)
      {
        return new DummyClient();
      }
      else
      {
        return new AndroidClient();
      }

    }
  }
}
