// Stand-in for the Unity engine: the running coroutines, stepped once a frame by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { Owner = owner, Root = routine, MethodName = methodName };
            c.stack.Push(routine);
            running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in running.ToArray())
                if (c.Owner == (object)owner && which(c)) Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            running.Remove(c);
        }

        internal static void Clear() => running.Clear();

        // phase: 0 after Update, 1 at the fixed step, 2 at the end of the frame.
        internal static void Resume(int phase)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (c.Owner.destroyed) { Finish(c); continue; }
                if (Ready(c, phase)) Step(c);
            }
        }

        static bool Ready(Coroutine c, int phase)
        {
            object w = c.waiting;
            switch (w)
            {
                case WaitForEndOfFrame _: return phase == 2;
                // The fixed step here runs once per frame, so a WaitForFixedUpdate resumes at the
                // start of the next frame, unlike Unity, whose fixed step runs at its own fixed
                // rate, zero or more times in a frame.
                case WaitForFixedUpdate _: return phase == 1;
                case WaitForSeconds s: return phase == 0 && Time.time >= c.resumeAt;
                case Coroutine inner: return phase == 0 && inner.done;
                default: return phase == 0 && c.yieldFrame < Time.frameCount;
            }
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { Finish(c); return; }
                IEnumerator e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(c); return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = y;
                c.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds s) c.resumeAt = Time.time + s.seconds;
                return;
            }
        }
    }
}
