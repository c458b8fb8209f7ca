// Stand-in for the Unity engine's UnityEngine.Object: names, Destroy (at the end of the frame), DestroyImmediate
// and Instantiate (a deep copy of the GameObject tree, its fields that point inside the tree pointing at the copies).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate copies the tree by MemberwiseClone, then repoints fields that refer into the
    /// original tree at their copies and clears delegate fields.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            Engine.pendingDestroys.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(root, null, copies);
            foreach (var component in copies.Values)
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(component);
                        if (value is Delegate)
                        {
                            field.SetValue(component, null);
                        }
                        else if (value is Object target && copies.TryGetValue(target, out var replacement))
                        {
                            field.SetValue(component, replacement);
                        }
                    }
                }
            }
            copy.name = root.name + "(Clone)";
            copy.SetActive(root.activeSelf);
            return (T)copies[original];
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name, false);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                // This copies every field, private and unserialized ones too, while Unity's
                // Instantiate copies only serialized fields.
                var clone = (Component)component.MemberwiseClone();
                if (clone is Behaviour behaviour)
                {
                    behaviour.awoken = behaviour.live = behaviour.started = false;
                }
                copy.components.Add(clone);
                copies[component] = clone;
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                var child = Copy(original.transform.GetChild(i).gameObject, copy.transform, copies);
                child.SetActive(original.transform.GetChild(i).gameObject.activeSelf);
            }
            return copy;
        }
    }
}
