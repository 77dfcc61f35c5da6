// Stands in for Unity's AndroidJavaObject: there is no Java VM here, so making one fails.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject()
        {
            throw NotAndroid();
        }

        private static Exception NotAndroid()
        {
            return new PlatformNotSupportedException("Java calls need Android");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            throw NotAndroid();
        }

        public T Get<T>(string fieldName)
        {
            throw NotAndroid();
        }

        public T GetStatic<T>(string fieldName)
        {
            throw NotAndroid();
        }
    }
}
