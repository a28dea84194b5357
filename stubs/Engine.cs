// Stand-in for Unity's player itself: the host's handle on the engine (frames, input, screen, platform, scenes, prefs folder) and the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<KeyValuePair<string, AsyncOperation>> sceneOps = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        internal static readonly bool[] held = new bool[7], down = new bool[7], up = new bool[7];
        static readonly bool[] nextDown = new bool[7], nextUp = new bool[7];
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static double time;
        internal static int frame, pendingWww;
        static string prefsFolder;
        static Touch[] touches = new Touch[0];

        static Engine() { Reset(); }

        public static float TimeStep { get; set; } = 0.05f;
        public static RuntimePlatform Platform { get; set; }
        public static Vector3 MousePosition { get; set; }
        public static bool PointerOverUI { get; set; }
        public static Touch[] Touches { get => touches; set => touches = value ?? new Touch[0]; }
        public static List<string> Log { get; } = new List<string>();
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static List<Exception> Errors { get; } = new List<Exception>();
        public static IEnumerable<GameObject> Objects => objects.FindAll(g => !g.destroyed);
        public static int FrameCount => frame;

        // The PlayerPrefs file lives in this folder (created if missing); null keeps prefs in memory only.
        public static string PrefsFolder
        {
            get => prefsFolder;
            set { prefsFolder = value; if (value != null) Directory.CreateDirectory(value); PlayerPrefs.Load(); }
        }

        // A fresh app. Registered scenes, TimeStep and PrefsFolder are kept; prefs are reloaded from the folder.
        public static void Reset()
        {
            foreach (var g in objects) Kill(g);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); sceneOps.Clear();
            Array.Clear(held, 0, 7); Array.Clear(down, 0, 7); Array.Clear(up, 0, 7); Array.Clear(nextDown, 0, 7); Array.Clear(nextUp, 0, 7);
            keys.Clear(); axes.Clear(); touches = new Touch[0]; MousePosition = Vector3.zero; PointerOverUI = false;
            Log.Clear(); OpenedUrls.Clear(); Errors.Clear();
            time = 0; frame = 0;
            Platform = RuntimePlatform.LinuxPlayer;
            SetScreen(1280, 720, 0);
            Screen.full = false;
            QualitySettings.antiAliasing = 0;
            EventSystem.last = null;
            PlayerPrefs.Load();
        }

        public static void SetScreen(int width, int height, float dpi)
        {
            Screen.w = width; Screen.h = height; Screen.dots = dpi;
            Screen.res = new Resolution(width, height);
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void SetMouseButton(int button, bool held)
        {
            if (held && !Engine.held[button]) nextDown[button] = true;
            if (!held && Engine.held[button]) nextUp[button] = true;
            Engine.held[button] = held;
        }

        public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

        // For the next frame only.
        public static void SetAxis(string axis, float value) => axes[Axis(axis)] = value;

        internal static string Axis(string name)
        {
            if (name == "Mouse X" || name == "Mouse Y" || name == "Mouse ScrollWheel") return name;
            throw new ArgumentException("Input Axis " + name + " is not setup.");
        }

        // Sends OnApplicationPause(paused) to every behaviour that has it.
        public static void Pause(bool paused)
        {
            for (int i = 0; i < behaviours.Count; i++) if (behaviours[i]) Send(behaviours[i], "OnApplicationPause", paused);
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        // One frame: scene loads, Awake, Start, Update, coroutines, LateUpdate, destroys; then time advances one step.
        public static void Frame()
        {
            var clock = Stopwatch.StartNew();
            bool net = pendingWww > 0;
            frame++;
            for (int i = 0; i < 7; i++) { down[i] = nextDown[i]; up[i] = nextUp[i]; nextDown[i] = nextUp[i] = false; }

            var ops = sceneOps.ToArray();
            sceneOps.Clear();
            foreach (var op in ops)
            {
                if (scenes.TryGetValue(op.Key, out var build))
                    try { build(); } catch (Exception e) { Fail(e, "building scene " + op.Key); }
                else Debug.Write("Error: Scene '" + op.Key + "' couldn't be loaded because it has not been registered");
                op.Value.isDone = true;
            }

            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                // Awake here waits for the next Frame call after the behaviour is added, and for
                // its object to be active in the hierarchy, whereas Unity calls Awake at once when
                // an active object is instantiated or the component is added.
                if (!b.awoken && b && b.go.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (b.awoken && !b.started && Live(b)) { b.started = true; if (Send(b, "Start") is IEnumerator r) StartCoroutine(b, r); }
            }
            for (int i = 0; i < behaviours.Count; i++) if (behaviours[i].started && Live(behaviours[i])) Send(behaviours[i], "Update");
            foreach (var c in coroutines.ToArray()) if (!c.done && Ready(c)) Step(c);
            coroutines.RemoveAll(c => c.done);
            for (int i = 0; i < behaviours.Count; i++) if (behaviours[i].started && Live(behaviours[i])) Send(behaviours[i], "LateUpdate");
            DestroyPending();

            // Time grows by exactly TimeStep per frame, whatever real time passed, so 20 frames at
            // the default 0.05 make one second of game time; Unity instead advances time by the
            // real length of each frame.
            time += TimeStep;
            axes.Clear();
            Array.Clear(down, 0, 7); Array.Clear(up, 0, 7);
            // While a web request is out, frames take real time, so the code's timeouts measure real waiting.
            if (net || pendingWww > 0)
            {
                int rest = (int)(TimeStep * 1000 - clock.ElapsedMilliseconds);
                if (rest > 0) Thread.Sleep(rest);
            }
        }

        static bool Live(MonoBehaviour b) => b && b.enabled && b.go.activeInHierarchy;

        // Calls a message method found by name on the behaviour's class (public or not); exceptions are logged and kept.
        static object Send(MonoBehaviour b, string name, params object[] args)
        {
            var type = b.GetType();
            string key = type.FullName + ":" + name;
            if (!messages.TryGetValue(key, out var m))
            {
                var sig = Array.ConvertAll(args, a => a.GetType());
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, sig, null);
                messages[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException, type.Name + "." + name); return null; }
        }

        internal static void Fail(Exception e, string where)
        {
            Errors.Add(e);
            Debug.Write("Error: " + e.GetType().Name + " in " + where + ": " + e.Message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (frame <= c.yieldFrame) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return time >= c.until - 1e-6;
                case Coroutine k: return k.done;
                case AsyncOperation op: return op.isDone;
                case WWW w: return w.isDone;
                default: return true;
            }
        }

        // Runs a coroutine to its next yield; when it ends, those waiting on it go on at once.
        static void Step(Coroutine c)
        {
            bool more = false;
            // A coroutine here stops only when its owner is destroyed, so it keeps running while
            // the owner's GameObject is inactive; Unity stops all of a behaviour's coroutines when
            // its GameObject is deactivated.
            if (c.owner)
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { Fail(e, "coroutine of " + c.owner.GetType().Name); }
            if (!more)
            {
                c.done = true;
                foreach (var k in coroutines.ToArray()) if (!k.done && k.wait == c) Step(k);
                return;
            }
            c.wait = c.routine.Current;
            c.yieldFrame = frame;
            if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
        }

        static void DestroyPending()
        {
            var queue = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (var o in queue)
            {
                if (o.destroyed) continue;
                if (o is GameObject g) { g.transform.par?.children.Remove(g.transform); g.transform.par = null; Kill(g); }
                else if (o is Transform) Debug.Write("Error: Destroying the transform component is not allowed.");
                else if (o is Component c) { c.go.comps.Remove(c); c.destroyed = true; }
                else o.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.comps) c.destroyed = true;
            foreach (var t in g.transform.children) Kill(t.go);
        }
    }
}
