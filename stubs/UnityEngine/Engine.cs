// Stand-in of Unity's player loop, time, input and scenes (UnityEngine, UnityEngine.SceneManagement):
// not the engine. The host builds scenes in code, sets Input.held and calls Engine.Frame() for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static double now;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double until)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(GameObject target, double at)> doomed = new List<(GameObject, double)>();

        // One frame of 0.02 s.
        public static void Frame()
        {
            now += Time.deltaTime;
            Scripts().ForEach(s => s.Ready(false));
            Scripts().ForEach(s => s.Ready(true));
            if (Time.timeScale > 0f)
            {
                // Stub: FixedUpdate runs exactly once per frame, where Unity may run it zero or
                // several times in a frame.
                Each("FixedUpdate");
                Physics2D.Step();
            }
            Each("Update");
            foreach (var r in routines.ToArray())
            {
                if (r.owner.gameObject.destroyed)
                {
                    routines.Remove(r);
                }
                else if (now >= r.until - 1e-4)
                {
                    routines.Remove(r);
                    Run(r.owner, r.routine);
                }
            }
            Each("LateUpdate");
            foreach (var d in doomed.ToArray().Where(d => now >= d.at - 1e-4))
            {
                doomed.Remove(d);
                Kill(d.target);
            }
            SceneManagement.SceneManager.Load();
            Input.before = Input.held.Where(i => i.Value != 0f).Select(i => i.Key).ToHashSet();
        }

        static List<MonoBehaviour> Scripts() => objects.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message)
        {
            foreach (var s in Scripts().Where(s => s.gameObject.live && s.enabled))
            {
                s.Ready(true);
                s.Send(message);
            }
        }

        // Runs a coroutine to its next yield.
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        internal static void Destroy(GameObject target, float t) => doomed.Add((target, now + t));

        static void Kill(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            for (int i = 0; i < o.transform.childCount; i++)
            {
                Kill(o.transform.GetChild(i).gameObject);
            }
        }

        internal static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Stub: each frame lasts a fixed 0.02 s scaled by timeScale, where Unity measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Input
    {
        // Stand-in: what the host holds this frame, by input name; "Wheel" is the mouse wheel.
        public static readonly Dictionary<string, float> held = new Dictionary<string, float>();
        internal static HashSet<string> before = new HashSet<string>();

        public static bool anyKey => held.Values.Any(v => v != 0f);
        public static Vector2 mouseScrollDelta => new Vector2(0f, GetAxis("Wheel"));

        public static float GetAxis(string axisName) => held.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;
        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !before.Contains(buttonName);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// Stub: the seed drives System.Random, so the sequence differs from Unity's for the same
        /// seed.
        /// </summary>
        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// Stub: the screen is a fixed 1920 by 1080, where Unity reports the real screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active, pending;

        // Stand-in: the host's builder for a scene name.
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void Load()
        {
            if (pending != null)
            {
                active = pending;
                pending = null;
                Engine.Clear();
                builders[active]();
            }
        }
    }
}
