// Stand-in for UnityEngine namespaces the game only imports (SceneManagement, Analytics, Advertisements, Purchasing, AI).
namespace UnityEngine.SceneManagement { internal class Placeholder { } }
namespace UnityEngine.Analytics { internal class Placeholder { } }
namespace UnityEngine.Advertisements { internal class Placeholder { } }
namespace UnityEngine.Purchasing { internal class Placeholder { } }
namespace UnityEngine.AI { internal class Placeholder { } }
