// Stand-in for the Unity engine's UnityEngine.Networking: the game only names the namespace in a
// `using` and calls nothing from it, so it holds one internal placeholder.
namespace UnityEngine.Networking
{
    internal static class Placeholder { }
}
