/*
 * In each frame with at least one touch and a subscriber, converts Unity's touches into Pointers
 * and raises Manipulated once with the whole list. Began maps to Down, Ended and Canceled to Up,
 * and anything else to Move, so a finger held still reports Move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Input
{
    public class PointerManipulationReporter : MonoBehaviour
    {
        public event EventHandler<List<Pointer>> Manipulated;

        private void Update()
        {
            if (UnityEngine.Input.touchCount == 0 || Manipulated == null)
            {
                return;
            }
            var pointers = new List<Pointer>();
            foreach (var touch in UnityEngine.Input.touches)
            {
                var action = touch.phase == TouchPhase.Began ? PointerActionEnum.Down
                    : touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ? PointerActionEnum.Up
                    : PointerActionEnum.Move;
                pointers.Add(new Pointer { Id = touch.fingerId, Position = touch.position, Action = action });
            }
            Manipulated(this, pointers);
        }
    }
}
