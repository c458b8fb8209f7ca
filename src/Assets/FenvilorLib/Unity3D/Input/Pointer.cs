/*
 * One touch as reported in a frame: finger id, screen position and action.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Input
{
    public class Pointer
    {
        public int Id { get; set; }

        public Vector2 Position { get; set; }

        public PointerActionEnum Action { get; set; }
    }
}
