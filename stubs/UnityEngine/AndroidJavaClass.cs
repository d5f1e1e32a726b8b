// Stand-in for the Unity engine: AndroidJavaClass. There is no device: a call gives no value, as on a desktop build; a
// call that wants none is passed on to JavaSide, the app's Java side as the player stands it in (stubs/Player/Device.cs).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        public static Action<string, string, object[]> JavaSide;
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }
        public void CallStatic(string methodName, params object[] args) => JavaSide?.Invoke(className, methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }
}
