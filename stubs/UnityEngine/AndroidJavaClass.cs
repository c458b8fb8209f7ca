// Stand-in for the Unity engine's AndroidJavaClass: a class of the Android device, not rebuilt (see AndroidJavaObject).
// As in Unity, it can't be made on another platform.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                throw new Exception("AndroidJavaClass " + className + " is only available on Android");
            }
        }

        public T GetStatic<T>(string fieldName)
        {
            return Get<T>(fieldName);
        }
    }
}
