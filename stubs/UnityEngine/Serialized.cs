// Stand-in for the Unity engine: what Unity's serializer keeps of a component (the fields that Instantiate copies
// and a view file may set), and the blank objects given to the reference fields an instantiated view leaves empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialized
    {
        static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        // Public or [SerializeField] instance fields, base classes first, of a type the serializer keeps.
        internal static List<FieldInfo> Fields(Type type)
        {
            if (cache.TryGetValue(type, out List<FieldInfo> l)) return l;
            l = new List<FieldInfo>();
            if (type.BaseType != null && type.BaseType != typeof(object) && type != typeof(MonoBehaviour) && type != typeof(Component))
                l.AddRange(Fields(type.BaseType));
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Keeps(f.FieldType))
                    l.Add(f);
            cache[type] = l;
            return l;
        }

        static bool Keeps(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Plain(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Plain(t.GetGenericArguments()[0]);
            return Plain(t);
        }

        static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);

        // A new instance by the parameterless constructor, or uninitialised when the type has none.
        internal static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
                f.SetValue(to, Copy(f.GetValue(from), map, 0));
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || depth > 7) return v;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (v is IList list)
            {
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object e in list) r.Add(Copy(e, map, depth + 1));
                return r;
            }
            object c = t.IsValueType ? v : New(t);
            foreach (FieldInfo f in Fields(t)) f.SetValue(c, Copy(f.GetValue(v), map, depth + 1));
            return c;
        }

        // As Unity's serializer leaves them: a serialized string, array, List or [Serializable] class field is never
        // null. And each serialized field of the project's own component, of a Component or GameObject type, that is
        // still null gets a blank child object named after the field, unless the field is [HideInInspector] (a scene
        // cannot set it: only the code does). A blank child's own component is filled the same way, a few levels down.
        internal static void FillEmpty(Component c, int depth = 0)
        {
            bool own = c.GetType().Assembly != typeof(Serialized).Assembly;
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null || f.FieldType.IsValueType || (c.leftEmpty != null && c.leftEmpty.Contains(f.Name))) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType) f.SetValue(c, Activator.CreateInstance(t));
                else if (!typeof(Object).IsAssignableFrom(t)) f.SetValue(c, New(t));
                else if (own && f.DeclaringType.Assembly != typeof(Serialized).Assembly && IsRef(t) && !f.IsDefined(typeof(HideInInspector), false))
                    f.SetValue(c, Blank(c.gameObject, f.Name, t, depth));
            }
        }

        static bool IsRef(Type t) => t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);

        internal static Object Blank(GameObject parent, string name, Type t, int depth)
        {
            GameObject g = new GameObject(name, parent.isAsset);
            g.transform.parentTransform = parent.transform;
            parent.transform.children.Add(g.transform);
            if (t == typeof(GameObject)) return g;
            if (t == typeof(Transform)) return g.transform;
            Component made = Scene.AddComponent(g, t);
            if (depth < 3) FillEmpty(made, depth + 1);
            return made;
        }
    }
}
