/*
 * A component timer: after Begin, Update raises Tick each time game time passes the next deadline,
 * until Stop. Disabling it destroys the component while DestroyOnDisable is true.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Timer
{
    public class DispatcherTimer : MonoBehaviour
    {
        public TimeSpan Interval;
        public bool DestroyOnDisable = true;

        private bool _running;
        private float _nextTick;

        public event EventHandler Tick;

        public void Begin()
        {
            _running = true;
            _nextTick = Time.time + (float)Interval.TotalSeconds;
        }

        public void Stop()
        {
            _running = false;
        }

        private void Update()
        {
            if (!_running || Time.time < _nextTick)
            {
                return;
            }
            // The deadline grows from its old value rather than from Time.time, so ticks keep a
            // fixed grid. After a long frame a late timer fires one tick per Update and catches up
            // over several frames.
            _nextTick += (float)Interval.TotalSeconds;
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }

        private void OnDisable()
        {
            if (DestroyOnDisable)
            {
                Destroy(this);
            }
        }
    }
}
