// Stand-in for the Unity engine: the host of the frame loop that the Unity player runs, for stubs/Player and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoopHost
    {
        static readonly System.Diagnostics.Stopwatch sinceStart = System.Diagnostics.Stopwatch.StartNew();

        // Set once the game has called Application.Quit: the player stops its loop.
        public static bool QuitRequested => Application.quitRequested;

        // One frame with the real time passed since the last one.
        public static void Frame() => Frame((float)Math.Max(0.0, sinceStart.Elapsed.TotalSeconds - Time.unscaledClock));

        // One frame of the given length: fixed step, Start, Update, Invoke, coroutines, the destroys asked for so far (an
        // object is destroyed right after the Update loop), LateUpdate, end of frame, the destroys asked for since.
        public static void Frame(float deltaTime)
        {
            Time.sinceFrame.Restart();
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledClock += deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            Each("FixedUpdate");
            Coroutines.Resume(1);
            foreach (MonoBehaviour mb in Scene.Behaviours())
                if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Messages.Call(mb, "Start");
                }
            Each("Update");
            Invokes.Run();
            Coroutines.Resume(0);
            Scene.FlushDestroyed();
            Each("LateUpdate");
            Coroutines.Resume(2);
            Scene.FlushDestroyed();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Scene.Behaviours())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled && Messages.Has(mb, message))
                    Messages.Call(mb, message);
        }

        // Runs frames of the given length until the condition holds (true) or maxFrames have run (false).
        public static bool RunUntil(Func<bool> condition, int maxFrames, float deltaTime)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frame(deltaTime);
            }
            return condition();
        }

        // Makes a scene object with these components, fills the serialized fields they leave empty as Instantiate
        // does, then runs their Awake and OnEnable.
        public static GameObject Spawn(string name, params Type[] components)
        {
            GameObject g = new GameObject(name, true);
            foreach (Type t in components) Scene.AddComponent(g, t);
            foreach (Component c in g.components.ToArray()) Serialized.FillEmpty(c);
            foreach (GameObject o in new List<GameObject>(Scene.Subtree(g, true))) Scene.Activate(o);
            return g;
        }

        // Gives the serialized reference fields that the object's and its children's components leave empty a blank
        // object, as Instantiate does; for the objects the player puts in the start scene.
        public static void FillEmptyFields(GameObject g)
        {
            foreach (GameObject o in new List<GameObject>(Scene.Subtree(g, true)))
                foreach (Component c in o.components.ToArray()) Serialized.FillEmpty(c);
        }

        // Destroys every object of the scene (OnDisable, OnDestroy), stops coroutines and Invokes, and restarts scene time.
        public static void Reset()
        {
            Scene.DestroyAll(false);
            Coroutines.Clear();
            Invokes.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
        }
    }
}
