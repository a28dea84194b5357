// Stand-in for Unity namespaces that the code imports but uses nothing from (SceneManagement, Networking, AI) and for the CnControls mobile-input package: one empty type each so that `using` compiles.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.Networking { public class UnityWebRequest { } }
namespace UnityEngine.AI { public class NavMeshAgent { } }
namespace CnControls { public static class CnInputManager { } }
