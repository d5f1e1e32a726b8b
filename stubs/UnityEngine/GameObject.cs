// Stand-in for the Unity engine: GameObject (components, active state, tags, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        Transform transformComponent;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transformComponent = new Transform();
            transformComponent.owner = this;
            this.components.Add(transformComponent);
            if (!asset) Scene.Register(this);
        }

        public Transform transform => transformComponent;
        public GameObject gameObject => this;
        /// <summary>
        /// The layer takes any int here, while Unity accepts only 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// The tag takes any string here, while Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !destroyed && activeSelfFlag && (transformComponent.parent == null || transformComponent.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            Scene.ChangeActivation(this, () => activeSelfFlag = value);
        }


        public Component AddComponent(Type type) => Scene.AddComponent(this, type);
        public T AddComponent<T>() where T : Component => (T)Scene.AddComponent(this, typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public Component[] GetComponents(Type type) => Scene.Collect(this, type, false, false, false).ToArray();
        public T[] GetComponents<T>() => Scene.Collect(this, typeof(T), false, false, false).ConvertAll(c => (T)(object)c).ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> l = Scene.Collect(this, type, true, includeInactive, true);
            return l.Count > 0 ? l[0] : null;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => Scene.Collect(this, type, true, includeInactive, false).ToArray();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Scene.Collect(this, typeof(T), true, includeInactive, false).ConvertAll(c => (T)(object)c).ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) { Component c = t.gameObject.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public static GameObject Find(string name) => Scene.Find(name);
    }
}
