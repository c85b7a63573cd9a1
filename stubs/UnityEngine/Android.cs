// Stand-in for Unity's Java bridge (AndroidJavaClass/AndroidJavaObject): this is not an Android
// device, so a Java class is never found, as on a device without it.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            throw new Exception("java.lang.ClassNotFoundException: " + className);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            throw new Exception("java.lang.ClassNotFoundException: " + className);
        }
    }
}
