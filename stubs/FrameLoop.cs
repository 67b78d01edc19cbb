// Stand-in for Unity's player loop: the part of the engine that calls the scripts each frame.
// Its state is static like the engine's, so it can start from an empty scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static float realtime;

        public static void Reset()
        {
            scene.Clear(); coroutines.Clear(); destroys.Clear(); started.Clear();
            Time.time = Time.deltaTime = realtime = 0f;
            Time.timeScale = 1f;
        }

        // Runs frames of the given real length until that many seconds have gone by.
        public static void Run(float seconds, float frame = 0.0625f)
        {
            for (float t = 0f; t < seconds - 0.0001f; t += frame)
                Frame(frame);
        }

        public static void Frame(float seconds)
        {
            realtime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            var scripts = scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts.Where(s => s.enabled && started.Add(s)))
                Call(s, "Start");
            foreach (var s in scripts.Where(s => s.enabled))
                Call(s, "Update");
            foreach (var s in scripts.Where(s => s.enabled))
                Call(s, "LateUpdate");

            foreach (var co in coroutines.Where(c => c.due()).ToList())
                if (coroutines.Remove(co))
                    Step(co);

            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                scene.Remove(d.obj);
                coroutines.RemoveAll(c => c.owner.gameObject == d.obj);
            }
        }

        static void Call(MonoBehaviour s, string method) => s.GetType().GetMethod(method, flags, Type.EmptyTypes)?.Invoke(s, null);

        // Runs the coroutine to its next yield and keeps it until that wait is over.
        internal static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext())
                return;
            float scaledEnd = Time.time, realEnd = realtime;
            switch (co.routine.Current)
            {
                case WaitForSeconds w: scaledEnd += w.seconds; co.due = () => Time.time >= scaledEnd; break;
                case WaitForSecondsRealtime w: realEnd += w.seconds; co.due = () => realtime >= realEnd; break;
                default: co.due = () => true; break;
            }
            coroutines.Add(co);
        }
    }
}
