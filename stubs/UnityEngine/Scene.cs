// Stand-in for the Unity engine: the one scene the player holds (objects, lifecycle calls, destruction, cloning).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();

        internal static void Register(GameObject g) => objects.Add(g);
        internal static List<GameObject> Objects() => objects.FindAll(g => !g.destroyed);
        internal static List<MonoBehaviour> Behaviours() => behaviours.FindAll(b => !b.destroyed);

        internal static Component AddComponent(GameObject g, Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && g.GetComponent(t) == null) AddComponent(g, t);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = g;
            g.components.Add(c);
            if (c is MonoBehaviour mb && !g.isAsset)
            {
                behaviours.Add(mb);
                if (g.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.destroyed && mb.owner.activeInHierarchy) Messages.Call(mb, "OnEnable");
        }

        internal static IEnumerable<GameObject> Subtree(GameObject g, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy) yield break;
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject d in Subtree(c.gameObject, includeInactive)) yield return d;
        }

        internal static List<Component> Collect(GameObject g, Type type, bool children, bool includeInactive, bool firstOnly)
        {
            List<Component> l = new List<Component>();
            IEnumerable<GameObject> set = children ? Subtree(g, includeInactive) : new[] { g };
            foreach (GameObject o in set)
                foreach (Component c in o.components)
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        l.Add(c);
                        if (firstOnly) return l;
                    }
            return l;
        }

        internal static List<Object> FindObjects(Type type)
        {
            List<Object> l = new List<Object>();
            foreach (GameObject g in Objects())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) l.Add(g);
                foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
            }
            return l;
        }

        internal static GameObject Find(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split('/');
            foreach (GameObject g in Objects())
            {
                if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                Transform t = g.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok && (!rooted || t.parent == null)) return g;
            }
            return null;
        }

        // Runs the OnEnable/OnDisable (and first Awake) calls for what a change of active state or parent switches on or off.
        internal static void ChangeActivation(GameObject g, Action change)
        {
            List<GameObject> sub = new List<GameObject>(Subtree(g, true));
            List<bool> before = sub.ConvertAll(o => o.activeInHierarchy);
            change();
            if (g.isAsset) return;
            for (int i = 0; i < sub.Count; i++)
            {
                GameObject o = sub[i];
                if (o.destroyed) continue;
                bool now = o.activeInHierarchy;
                if (now == before[i]) continue;
                foreach (Component c in o.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (now) Wake(mb);
                    else
                    {
                        if (mb.awoken && mb.enabledFlag) Messages.Call(mb, "OnDisable");
                        Coroutines.Stop(mb, _ => true);
                    }
                }
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            pendingDestroy.Add((obj, Time.time + t));
        }

        internal static void FlushDestroyed()
        {
            List<(Object obj, float at)> due = pendingDestroy.FindAll(p => p.at <= Time.time);
            pendingDestroy.RemoveAll(p => p.at <= Time.time);
            foreach ((Object obj, float at) in due) if (obj != null) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToArray()) if (!(c is Transform)) DestroyComponent(c, active);
                g.transform.parentTransform?.children.Remove(g.transform);
                g.transform.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component comp) DestroyComponent(comp, comp.owner != null && comp.owner.activeInHierarchy);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && !c.owner.isAsset)
            {
                if (active && mb.awoken && mb.enabledFlag) Messages.Call(mb, "OnDisable");
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
                Coroutines.Stop(mb, _ => true);
                Invokes.Cancel(mb, null);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.owner.components.Remove(c);
        }

        internal static void DestroyAll(bool keepOnLoad)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !(keepOnLoad && g.keepOnLoad)) DestroyNow(g);
            if (!keepOnLoad)
            {
                objects.Clear();
                behaviours.Clear();
                pendingDestroy.Clear();
            }
        }

        // Instantiate: the object tree is copied with its components and their field values; references into the
        // copied tree are pointed at the copies. Serialized reference fields left empty then get blank children.
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Action<Transform> place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return CloneAsset(original);
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            foreach (KeyValuePair<object, object> kv in map)
                if (kv.Key is Component from && !(from is Transform))
                {
                    Serialized.CopyFields(from, (Component)kv.Value, map);
                    ((Component)kv.Value).leftEmpty = from.leftEmpty;
                }
            copy.name = src.name + "(Clone)";
            copy.activeSelfFlag = src.activeSelfFlag;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
                if (worldPositionStays) { copy.transform.position = src.transform.position; copy.transform.rotation = src.transform.rotation; }
            }
            place?.Invoke(copy.transform);
            foreach (KeyValuePair<object, object> kv in map)
                if (kv.Value is Component c) Serialized.FillEmpty(c);
            foreach (GameObject g in Subtree(copy, true)) Activate(g);
            return map[original] as Object;
        }

        // Makes the objects of an asset tree (a view, a clone) part of the scene and runs Awake/OnEnable where active.
        internal static void Activate(GameObject g)
        {
            if (!g.isAsset) return;
            g.isAsset = false;
            objects.Add(g);
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (g.activeInHierarchy)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && !g.destroyed) Wake(mb);
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name, true) { layer = src.layer, tag = src.tag };
            g.activeSelfFlag = src.activeSelfFlag;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.owner = g;
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentTransform = g.transform;
                g.transform.children.Add(cc.transform);
            }
            return g;
        }

        static Object CloneAsset(Object original)
        {
            // MemberwiseClone is shallow, so the copy shares reference fields with the original,
            // such as a Material's property dictionary, unlike Unity, which copies an asset's
            // serialized data.
            Object copy = (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            copy.instanceId = Object.NextId();
            copy.name = original.name + "(Clone)";
            return copy;
        }

    }
}
