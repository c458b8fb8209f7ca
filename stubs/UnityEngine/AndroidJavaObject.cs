// Stand-in for the Unity engine's AndroidJavaObject: the Android device is not rebuilt. Each call or field gives the
// next object of the chain the scripts walk (activity, resources, configuration, locale); a string answer is the
// machine's UI culture in Java's form (zh_TW).
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public T Call<T>(string methodName, params object[] args)
        {
            return Get<T>(methodName);
        }

        public T Get<T>(string fieldName)
        {
            return (T)(typeof(T) == typeof(string) ? CultureInfo.CurrentUICulture.Name.Replace('-', '_') : (object)new AndroidJavaObject());
        }

        /// <summary>
        /// Empty here; Unity's releases the Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
