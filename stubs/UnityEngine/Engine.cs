// Stand-in for the Unity engine's player loop: the scene's objects, one frame (Start, Update, coroutines, then the
// frame's destroys; Time advances 1/60 s) and the clearing of the scene. The host calls Frame and Clear.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Unlike Unity's player loop, a frame here calls no FixedUpdate or LateUpdate.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var behaviour in behaviours.Where(b => b.live && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.live && b.started).ToArray())
            {
                if (behaviour.live)
                {
                    Call(behaviour, "Update");
                }
            }
            Resume(false);
            Resume(true);
            foreach (var obj in pendingDestroys.ToArray())
            {
                obj.DestroyNow();
            }
            pendingDestroys.Clear();
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
        }

        public static void Clear()
        {
            foreach (var obj in objects.ToArray())
            {
                obj.DestroyNow();
            }
            pendingDestroys.Clear();
            coroutines.Clear();
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Time.frameCount = 0;
        }

        private static void Resume(bool endOfFrame)
        {
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy || c.owner.destroyed);
            foreach (var coroutine in coroutines.Where(c => c.Ready(endOfFrame)).ToArray())
            {
                if (!coroutine.Step())
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        internal static void Call(object target, string methodName)
        {
            var key = (target.GetType(), methodName);
            if (!Messages.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Messages[key] = method;
            }
            try
            {
                // A message method returning IEnumerator, such as a coroutine Start, is invoked,
                // but its routine is dropped and never runs, whereas Unity would start it. A
                // missing method is skipped silently.
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
