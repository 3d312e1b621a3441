// Stand-in for the Unity engine's player loop, which cannot run here. The host (the example or a
// test) builds a scene's objects in code, then plays frames with Run; physics is its part too: it
// sends OnTriggerEnter/Stay/Exit and OnCollisionEnter with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static bool inFrame;
        internal static double time;
        internal static long frameCount;
        internal static string scene = "", sceneToLoad;

        /// <summary>
        /// Plays frames of 0.02 s until that much time has passed, at least one frame.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 0.001));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (GameObject go in objects.Where(o => !o.live).ToArray())
            {
                Wake(go);
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.isOn && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && frameCount > r.after && time >= r.at - 1e-5)
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
            Each("LateUpdate");
            foreach (GameObject go in doomed.ToArray())
            {
                go.Remove();
            }
            doomed.Clear();
            inFrame = false;
            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.isOn && b.started)
                {
                    b.Send(message);
                }
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy);
        }

        /// <summary>
        /// Ends the current scene's objects, calling OnDisable on what was enabled.
        /// </summary>
        internal static void Load(string name)
        {
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray())
            {
                go.Remove();
            }
            routines.Clear();
            scene = name;
        }

        internal static void Wake(GameObject go)
        {
            go.live = true;
            RefreshTree(go);
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Refresh(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                RefreshTree(child.gameObject);
            }
        }

        /// <summary>
        /// Brings a behaviour in line with its object: Awake the first time the object is active,
        /// OnEnable or OnDisable as it turns on or off. Coroutines end with an inactive object.
        /// </summary>
        internal static void Refresh(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            if (!go.live)
            {
                return;
            }
            bool active = !go.destroyed && go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                b.Send("Awake");
            }
            bool on = active && b.enabled;
            if (on != b.isOn)
            {
                b.isOn = on;
                b.Send(on ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                routines.RemoveAll(r => r.owner == b && (r.body != null || go.destroyed));
            }
        }

        /// <summary>
        /// Runs a coroutine up to its next yield, or an Invoke's method, and schedules what is left.
        /// </summary>
        internal static void Step(Routine r)
        {
            if (r.body == null)
            {
                r.owner.Send(r.invoke);
            }
            else if (r.body.MoveNext())
            {
                WaitForSeconds wait = r.body.Current as WaitForSeconds;
                r.at = time + (wait != null ? wait.seconds : 0);
                r.after = frameCount;
                routines.Add(r);
            }
        }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public string invoke;
        public double at;
        public long after;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        public static string loadedLevelName
        {
            get { return Host.scene; }
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// During a frame the current scene's objects end with that frame; between frames, at once.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (Host.inFrame)
            {
                Host.sceneToLoad = sceneName;
            }
            else
            {
                Host.Load(sceneName);
            }
        }
    }
}
