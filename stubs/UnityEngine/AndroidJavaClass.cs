// Stand-in for the Unity engine: AndroidJavaClass. There is no device: a call does nothing and gives no value, as on a desktop build.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }
}
