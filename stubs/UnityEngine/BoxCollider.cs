// Stand-in for the Unity engine's BoxCollider: a box, in its object's space, that rays hit.
namespace UnityEngine
{
    public sealed class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size;
    }
}
