// Stand-in: namespaces that the game's scripts only name in a using. Their types live in Unity and the
// TouchScript and Google Play Games plug-ins, and none of them is called.
namespace TouchScript.Gestures
{
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
}

namespace UnityEngine.SceneManagement
{
}
