/*
 * Turns an OnClick message, as SendMessage delivers it, into the Click event. Nothing happens
 * without subscribers.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Pages
{
    public class UIButtonSimple : MonoBehaviour
    {
        public event EventHandler Click;

        private void OnClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}
