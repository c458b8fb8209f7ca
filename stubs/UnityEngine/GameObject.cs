// Stand-in for the Unity engine's GameObject: active state (Awake, OnEnable and OnDisable as it turns on and off),
// components, SendMessage and Find.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf = active;
            var transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        internal void Refresh()
        {
            foreach (var behaviour in components.OfType<Behaviour>().ToArray())
            {
                behaviour.Refresh();
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)System.Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            (component as Behaviour)?.Refresh();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Here the message goes to each MonoBehaviour even when the object is inactive; Unity
        /// sends no messages to inactive objects.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(component, methodName);
            }
        }

        /// <summary>
        /// Matches the name only, so a path with slashes finds nothing here, while Unity follows
        /// such a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal override void DestroyNow()
        {
            transform.parent = null;
            foreach (var child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild).ToArray())
            {
                child.gameObject.DestroyNow();
            }
            base.DestroyNow();
            Refresh();
            Engine.objects.Remove(this);
        }
    }
}
