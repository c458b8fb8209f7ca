// Stand-in for the Unity engine's Color, which the scripts only hold.
namespace UnityEngine
{
    public struct Color
    {
    }
}
