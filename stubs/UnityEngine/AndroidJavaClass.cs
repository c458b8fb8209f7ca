// Stand-in for the Unity engine's AndroidJavaClass: a class of the Android device, not rebuilt (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return Get<T>(fieldName);
        }
    }
}
