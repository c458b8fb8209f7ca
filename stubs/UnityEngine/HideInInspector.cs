// Stand-in for the Unity engine's HideInInspector attribute (the editor's mark).
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute
    {
    }
}
