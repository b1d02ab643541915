// Stand-in for the DOTween tweening library's shortcut extensions (namespace DG.Tweening).
namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
    }
}
