/*
 * Empty marker component for the objects that StripManager lays out.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Strip
{
    public class StripItem : MonoBehaviour
    {
    }
}
