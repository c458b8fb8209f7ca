// Stand-in for the Unity engine's AnimationCurve, which the scripts only hold.
namespace UnityEngine
{
    public class AnimationCurve
    {
    }
}
