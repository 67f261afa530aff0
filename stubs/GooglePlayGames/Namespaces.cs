// Stand-in for Google Play Games namespaces that AbstractSavedGameClient.cs names but does not use; not the real service.
namespace GooglePlayGames.OurUtils
{
}

namespace GooglePlayGames.Native.Cwrapper
{
}
