// Stand-in for the Unity engine's Camera: orthographic, one world unit a screen pixel, the screen's centre at the
// camera's position.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            // Any camera on an active object counts here; Unity's main camera must be enabled and
            // tagged MainCamera.
            get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            var centre = transform.position;
            return new Vector3(point.x - Screen.width / 2f + centre.x, point.y - Screen.height / 2f + centre.y, centre.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var centre = transform.position;
            return new Vector3(point.x - centre.x + Screen.width / 2f, point.y - centre.y + Screen.height / 2f, point.z - centre.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            var screen = WorldToScreenPoint(point);
            return new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z);
        }
    }
}
