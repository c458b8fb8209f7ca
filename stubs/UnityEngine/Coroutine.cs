// Stand-in for the Unity engine's Coroutine: a script's routine, run to each yield; null waits a frame,
// WaitForSeconds game time, WaitForEndOfFrame the frame's end.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator _routine;
        private int _frame;
        private float _until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _routine = routine;
        }

        internal bool Ready(bool endOfFrame)
        {
            var wait = _routine.Current;
            if (endOfFrame)
            {
                return wait is WaitForEndOfFrame;
            }
            return wait is WaitForSeconds ? Time.time >= _until : !(wait is WaitForEndOfFrame) && Time.frameCount > _frame;
        }

        internal bool Step()
        {
            _frame = Time.frameCount;
            if (!_routine.MoveNext())
            {
                return false;
            }
            if (_routine.Current is WaitForSeconds wait)
            {
                _until = Time.time + wait.seconds;
            }
            return true;
        }
    }
}
