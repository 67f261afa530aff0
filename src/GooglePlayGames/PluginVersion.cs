/*
 * Holds the GooglePlayGames plugin's version numbers as compile-time constants.
 */
namespace GooglePlayGames
{
  public class PluginVersion
  {
    public const int VersionInt = 2304;
    public const string VersionString = "0.9.00";
    public const long MinGmsCoreVersionCode = 4234030L;
  }
}
