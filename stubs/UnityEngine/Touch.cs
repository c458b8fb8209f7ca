// Stand-in for the Unity engine's Touch: one finger on the screen in one frame.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }
}
