// Stand-in for the Unity engine: MonoBehaviour.Invoke and InvokeRepeating, run by the player loop.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Invokes
    {
        class Entry { public MonoBehaviour target; public string method; public float due; public float repeat; }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour target, string method, float time, float repeat) =>
            entries.Add(new Entry { target = target, method = method, due = Time.time + time, repeat = repeat });

        internal static void Cancel(MonoBehaviour target, string method) =>
            entries.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));


        internal static void Clear() => entries.Clear();

        internal static void Run()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (!entries.Contains(e) || e.due > Time.time) continue;
                if (e.target.destroyed) { entries.Remove(e); continue; }
                // A repeat of zero or less makes a one-shot call here; Unity's InvokeRepeating
                // rejects such a rate with an exception.
                if (e.repeat > 0f) e.due += e.repeat; else entries.Remove(e);
                Messages.Invoke(e.target, e.method, null, false);
            }
        }
    }
}
