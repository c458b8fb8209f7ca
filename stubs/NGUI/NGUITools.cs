// Stand-in for NGUI's NGUITools: a new child object with one component.
using UnityEngine;

public static class NGUITools
{
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        var child = new GameObject(typeof(T).Name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        return child.AddComponent<T>();
    }
}
