// Stand-in for the DOTween tweening library's shortcut extensions (namespace DG.Tweening): the
// controls of the tweens whose target is a component. Each returns how many of the component's tweens
// it acted on. Nothing in the game starts a DOTween tween on a component, so a component never has
// one and each control acts on none.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return 0;
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return 0;
        }

        public static int DOFlip(this Component target)
        {
            return 0;
        }

        public static int DOGoto(this Component target, float to, bool andPlay = false)
        {
            return 0;
        }

        public static int DOPause(this Component target)
        {
            return 0;
        }

        public static int DOPlay(this Component target)
        {
            return 0;
        }

        public static int DOPlayBackwards(this Component target)
        {
            return 0;
        }

        public static int DOPlayForward(this Component target)
        {
            return 0;
        }

        public static int DORestart(this Component target, bool includeDelay = true)
        {
            return 0;
        }

        public static int DORewind(this Component target, bool includeDelay = true)
        {
            return 0;
        }

        public static int DOSmoothRewind(this Component target)
        {
            return 0;
        }

        public static int DOTogglePause(this Component target)
        {
            return 0;
        }
    }
}
