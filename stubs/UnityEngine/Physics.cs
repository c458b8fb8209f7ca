// Stand-in for the Unity engine's Physics: rays against the active BoxColliders, the nearest hit.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Slab-tests the ray against each active object's BoxCollider; an origin inside a box counts
    /// as a hit at distance 0, though Unity ignores colliders the ray starts in.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (var obj in Engine.objects)
            {
                var box = obj.GetComponent<BoxCollider>();
                if (box == null || !obj.activeInHierarchy)
                {
                    continue;
                }
                var centre = obj.transform.position + Vector3.Scale(obj.transform.lossyScale, box.center);
                var size = Vector3.Scale(obj.transform.lossyScale, box.size);
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float low = centre[i] - Math.Abs(size[i]) / 2, high = centre[i] + Math.Abs(size[i]) / 2;
                    if (ray.direction[i] == 0)
                    {
                        far = ray.origin[i] < low || ray.origin[i] > high ? -1 : far;
                        continue;
                    }
                    float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
