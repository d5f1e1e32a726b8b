// Stand-in for NGUI's EventDelegate: a callback, or a method of a behaviour named by a view (with the objects a view
// hands it as its parameters), called by NGUI's events.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    Callback mCachedCallback;

    // A value handed to the method: the object a view names.
    [Serializable]
    public class Parameter
    {
        /// <summary>
        /// Only the object itself is handed over here, while NGUI's Parameter can also name a field
        /// or property of obj and hand over that member's value.
        /// </summary>
        public UnityEngine.Object obj;
    }

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCachedCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }
    public EventDelegate(MonoBehaviour target, string methodName, Parameter[] parameters) : this(target, methodName) { mParameters = parameters; }

    public bool Execute()
    {
        for (Type t = mTarget != null ? mTarget.GetType() : null; mCachedCallback == null && t != null && !string.IsNullOrEmpty(mMethodName); t = t.BaseType)
        {
            int count = mParameters == null ? 0 : mParameters.Length;
            MethodInfo m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                x => x.Name == mMethodName && x.GetParameters().Length == count);
            if (m != null && count == 0) mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
            else if (m != null) mCachedCallback = () => m.Invoke(mTarget, Array.ConvertAll(mParameters, p => (object)p.obj));
        }
        if (mCachedCallback == null) return false;
        mCachedCallback();
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d?.Execute();
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate d = list.Find(e => e.mCachedCallback == callback);
        if (d == null) list.Add(d = new EventDelegate(callback));
        return d;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }
}
