// Stand-in for DOTween's DG.Tweening.Core and DG.Tweening.Plugins.Options namespaces: only imported by the game.
namespace DG.Tweening.Core { internal class Placeholder { } }
namespace DG.Tweening.Plugins.Options { internal class Placeholder { } }
