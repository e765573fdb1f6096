// Stand-in for the game engine's running part, for the host and the tests: the loaded scene's objects,
// frames (Awake, Start, Update), coroutines, Invoke, scene loads and the trigger messages of colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The loaded scene's objects that have no parent.</summary>
        public static readonly List<GameObject> roots = new List<GameObject>();
        /// <summary>What builds each scene's objects, by scene name; the host fills it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene, pending;
        internal static double time;
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double until)> coroutines = new();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

        /// <summary>Every active object of the scene, parents before their children.</summary>
        public static List<GameObject> Objects => roots.ToList().SelectMany(Active).ToList();
        public static List<MonoBehaviour> Behaviours => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        public static GameObject Find(string name) => Objects.FirstOrDefault(g => g.name == name);

        static IEnumerable<GameObject> Active(GameObject g) =>
            g.activeSelf ? g.transform.children.ToList().SelectMany(child => Active(child.gameObject)).Prepend(g) : Enumerable.Empty<GameObject>();

        /// <summary>A new run of the program: no scene, time and volume as at the start.</summary>
        public static void Reset()
        {
            Clear();
            scene = pending = null;
            Time.timeScale = AudioListener.volume = 1;
        }

        static void Clear()
        {
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            awoken.Clear();
            started.Clear();
        }

        /// <summary>One frame of that many seconds, scaled by Time.timeScale; a scene load takes effect at its end.</summary>
        public static void Frame(float seconds = 1f / 60)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Init();
            foreach (MonoBehaviour b in Behaviours)
                if (b.enabled && started.Contains(b) && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var c in coroutines.ToList())
                if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (time >= c.until - 1e-4 && coroutines.Remove(c)) Step(c.owner, c.routine);
            foreach (var i in invokes.ToList())
                if (time >= i.at - 1e-4 && invokes.Remove(i)) Call(i.owner, i.method);
            if (pending == null) return;
            if (!scenes.TryGetValue(pending, out Action build))
                Console.WriteLine("Scene '" + pending + "' couldn't be loaded");
            else
            {
                Clear();
                scene = pending;
                Console.WriteLine("Scene: " + scene);
                build();
            }
            pending = null;
            Init();
        }

        /// <summary>Awake, then Start, for the behaviours of active objects that have not had them yet.</summary>
        static void Init()
        {
            for (bool more = true; more;)
            {
                more = false;
                List<MonoBehaviour> list = Behaviours;
                foreach (MonoBehaviour b in list)
                    if (b.gameObject.activeInHierarchy && awoken.Add(b)) Call(b, "Awake");
                foreach (MonoBehaviour b in list)
                    if (b.enabled && b.gameObject.activeInHierarchy && started.Add(b)) { Call(b, "Start"); more = true; }
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
            catch (Exception e) { Report(e); }
        }

        /// <summary>The object's behaviours get the message with the other's collider, when both have one.</summary>
        public static void Trigger(string message, GameObject a, GameObject b)
        {
            Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
            if (colliderA == null || colliderB == null) return;
            foreach (MonoBehaviour s in a.components.OfType<MonoBehaviour>().ToList()) Call(s, message, colliderB);
            foreach (MonoBehaviour s in b.components.OfType<MonoBehaviour>().ToList()) Call(s, message, colliderA);
        }

        /// <summary>Calls a behaviour's method by name, public or not, as the engine does; an exception is printed.</summary>
        public static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);
    }
}
