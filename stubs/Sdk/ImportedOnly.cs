// Stand-in for the GLIB, GUIAnimator and ConsoliDLL namespaces: only imported by the game.
namespace GLIB { internal class Placeholder { } }
namespace GUIAnimator { internal class Placeholder { } }
namespace ConsoliDLL { internal class Placeholder { } }
