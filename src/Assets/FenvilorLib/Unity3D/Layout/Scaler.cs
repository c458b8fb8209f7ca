/*
 * Scale, when called, sets the x and y local scale to 1 / GraphicCoefficient and z to 1, so a
 * coefficient of 2 halves the object.
 */
using Assets.FenvilorLib.Unity3D.ResourcesHelpers;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Layout
{
    public class Scaler : MonoBehaviour
    {
        public void Scale()
        {
            var scale = 1 / GraphicCoefficient.GetCoefficient();
            transform.localScale = new Vector3(scale, scale, 1);
        }
    }
}
