// Stand-in for the Unity engine's WaitForEndOfFrame: a coroutine goes on at the frame's end.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
