// Stand-in for the Unity engine's namespaces UnityEngine.EventSystems and UnityEngine.SceneManagement: the game
// names them in `using` lines but uses none of their types; a namespace exists for the compiler only with a type in it.
namespace UnityEngine.EventSystems
{
    internal static class Placeholder { }
}

namespace UnityEngine.SceneManagement
{
    internal static class Placeholder { }
}
