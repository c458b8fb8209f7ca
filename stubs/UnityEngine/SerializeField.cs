// Stand-in for the Unity engine's SerializeField attribute (the editor's mark).
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
