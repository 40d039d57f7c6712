// Stand-in for the Unity engine: the host's side of it, which the engine's player would be. It
// holds the build list of scenes, runs frames, takes key presses and lists the live objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scenes as the engine does: lays them out, calls the scripts' messages and waits.
    /// </summary>
    public static class Host
    {
        private sealed class Timer
        {
            public float left;
            public GameObject owner;
            public Action run;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool layingOut;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static (string name, Action layOut)[] scenes = new (string, Action)[0];
        private static int pendingScene = -1;

        internal static string activeScene { get; private set; } = "";

        /// <summary>
        /// The live objects of the scene on screen.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Sets the build list, scene i laid out by the i-th method, and starts afresh with no
        /// scene loaded.
        /// </summary>
        public static void SetScenes(params (string name, Action layOut)[] list)
        {
            scenes = list;
            Clear();
            activeScene = "";
        }

        /// <summary>
        /// Presses a key: Input.GetKeyDown answers true for it during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>
        /// Runs one frame of the given length, then loads the scene asked for during it.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            // Scripts shown by another's Start start in the same frame.
            List<MonoBehaviour> fresh;
            while ((fresh = Running().Where(s => !s.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in fresh.Where(Runs))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Running())
            {
                if (script.started && Runs(script))
                {
                    Call(script, "Update");
                }
            }
            foreach (Timer timer in timers)
            {
                timer.left -= Time.deltaTime;
            }
            List<Timer> due = timers.Where(t => t.left <= 0f).ToList();
            timers.RemoveAll(due.Contains);
            foreach (Timer timer in due)
            {
                if (!timer.owner.destroyed)
                {
                    timer.run();
                }
            }
            keysDown.Clear();
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
        }

        internal static void RequestScene(int index)
        {
            pendingScene = index;
        }

        internal static int SceneIndex(string name)
        {
            return Array.FindIndex(scenes, s => s.name == name);
        }

        internal static void After(float seconds, GameObject owner, Action run)
        {
            timers.Add(new Timer { left = seconds, owner = owner, run = run });
        }

        /// <summary>
        /// Calls a message by name, private ones too, with the value where the method takes one.
        /// </summary>
        internal static void Call(object target, string method, object value = null)
        {
            MethodInfo m = target.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null,
                m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        /// <summary>
        /// Sends OnEnable (with Awake the first time) or OnDisable to the scripts of an object and
        /// of its active children.
        /// </summary>
        internal static void Notify(GameObject go, bool on)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                {
                    Wake(script);
                }
                else if (script.awake && script.enabled)
                {
                    Call(script, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Notify(child.gameObject, on);
                }
            }
        }

        private static void Wake(MonoBehaviour script)
        {
            if (!script.awake)
            {
                script.awake = true;
                Call(script, "Awake");
            }
            if (script.enabled)
            {
                Call(script, "OnEnable");
            }
        }

        private static void Load(int index)
        {
            Clear();
            activeScene = scenes[index].name;
            layingOut = true;
            scenes[index].layOut();
            layingOut = false;
            foreach (GameObject go in objects.ToList())
            {
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!script.awake && go.activeInHierarchy)
                    {
                        Wake(script);
                    }
                }
            }
        }

        private static void Clear()
        {
            pendingScene = -1;
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            timers.Clear();
        }

        private static List<MonoBehaviour> Running()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Runs).ToList();
        }

        private static bool Runs(MonoBehaviour script)
        {
            return script.awake && script.enabled && !script.gameObject.destroyed
                && script.gameObject.activeInHierarchy;
        }
    }
}
