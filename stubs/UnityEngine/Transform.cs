// Stand-in for the Unity engine's Transform: parent and children, local and world position and scale; no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// With no rotation, position and lossyScale compose by per-axis scaling alone, so a zero scale
    /// axis makes Divide give infinity or NaN.
    /// </summary>
    public sealed class Transform : Component
    {
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                var worldPosition = position;
                var worldScale = lossyScale;
                _parent?._children.Remove(this);
                _parent = value;
                _parent?._children.Add(this);
                position = worldPosition;
                localScale = _parent == null ? worldScale : Divide(worldScale, _parent.lossyScale);
                gameObject.Refresh();
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set { localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale); }
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Divide(point - position, lossyScale);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
        }
    }
}
