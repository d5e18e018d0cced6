// Stand-ins for namespaces the game names only in `using` lines: Unity's SceneManagement and AOT,
// and the anti-cheat package's ObscuredTypes. Each holds one empty type so the namespace exists.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace AOT { public class MonoPInvokeCallbackAttribute : System.Attribute { } }
namespace CodeStage.AntiCheat.ObscuredTypes { public struct ObscuredInt { } }
