// Stand-in for the Unity engine: Component and Behaviour (the members a script reaches without a receiver).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        // Reference fields a view leaves empty on purpose ("- field = null"): no blank child is given to them.
        internal HashSet<string> leftEmpty;

        public GameObject gameObject => owner;
        /// <summary>
        /// With no owner, transform gives null and name is kept on the component itself; in Unity a
        /// component always has a GameObject, whose name it shares.
        /// </summary>
        public Transform transform => owner?.transform;
        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(string type) => owner.GetComponent(type);
        public Component[] GetComponents(Type type) => owner.GetComponents(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => owner.GetComponents(results);
        public Component GetComponentInChildren(Type type) => owner.GetComponentInChildren(type);
        public Component GetComponentInChildren(Type type, bool includeInactive) => owner.GetComponentInChildren(type, includeInactive);
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type) => owner.GetComponentsInChildren(type);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => owner.GetComponentsInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => owner.GetComponentsInChildren(includeInactive, results);
        public void GetComponentsInChildren<T>(List<T> results) => owner.GetComponentsInChildren(results);
        public Component GetComponentInParent(Type type) => owner.GetComponentInParent(type);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();

        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => owner.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && awoken && owner != null && owner.activeInHierarchy && !destroyed)
                    Messages.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledFlag && owner != null && owner.activeInHierarchy;
    }
}
