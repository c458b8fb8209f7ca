// Stand-in for the Unity engine's Behaviour: enabled, and Unity's order of Awake (when first active), OnEnable and OnDisable.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool awoken;
        internal bool live;
        internal bool started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                Refresh();
            }
        }

        internal void Refresh()
        {
            bool active = !destroyed && gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            active = !destroyed && gameObject.activeInHierarchy && _enabled;
            if (active && !live)
            {
                live = true;
                Engine.Call(this, "OnEnable");
            }
            else if (!active && live)
            {
                live = false;
                Engine.Call(this, "OnDisable");
            }
        }
    }
}
