// Stand-in for the Unity engine: the script messages (Awake, Start, Update, SendMessage ...) found by name, private or public.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] m)) return m;
            List<MethodInfo> l = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition && !l.Exists(x => x.GetBaseDefinition() == mi.GetBaseDefinition()))
                        l.Add(mi);
            return cache[(type, name)] = l.ToArray();
        }

        internal static bool Has(MonoBehaviour mb, string name) => Find(mb.GetType(), name).Length > 0;

        // Calls the message with no argument; a Start (or other message) that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo[] ms = Find(mb.GetType(), name);
            MethodInfo m = Array.Find(ms, x => x.GetParameters().Length == 0);
            if (m == null) return;
            object r = Run(mb, m, null);
            if (r is IEnumerator e && !mb.destroyed) Coroutines.Start(mb, e, null);
        }

        // Calls the method by name with the value when it takes one; returns what it returns.
        internal static object Invoke(MonoBehaviour mb, string name, object value, bool log)
        {
            MethodInfo[] ms = Find(mb.GetType(), name);
            MethodInfo m = Pick(ms, value);
            if (m == null)
            {
                if (log) Debug.LogError("Method " + name + " not found on " + mb.GetType().Name);
                return null;
            }
            return Run(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
        }

        // With no value a method without parameters comes first; with one, a method taking it.
        static MethodInfo Pick(MethodInfo[] ms, object value)
        {
            MethodInfo none = Array.Find(ms, m => m.GetParameters().Length == 0);
            if (value == null && none != null) return none;
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] p = m.GetParameters();
                if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) return m;
            }
            return none;
        }

        // SendMessage to every script of the object; true when one had the method.
        internal static bool Send(GameObject g, string name, object value)
        {
            bool any = false;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    MethodInfo m = Pick(Find(mb.GetType(), name), value);
                    if (m == null) continue;
                    any = true;
                    Run(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
            return any;
        }

        static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
