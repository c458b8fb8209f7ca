/*
 * Returns the larger ratio of the 1280 by 960 reference to the screen: a 2560 by 1440 screen gives
 * max(0.5, 0.67) = 0.67.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.ResourcesHelpers
{
    public static class GraphicCoefficient
    {
        private const float ReferenceWidth = 1280;
        private const float ReferenceHeight = 960;

        public static float GetCoefficient()
        {
            return Math.Max(ReferenceWidth / Screen.width, ReferenceHeight / Screen.height);
        }
    }
}
