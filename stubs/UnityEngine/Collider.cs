// Stand-in for the engine's collider and animation components: they hold their enabled state only
// (no physics or animation runs).
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Animation : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }
}
