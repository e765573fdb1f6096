// Stand-in for the game engine's scripting API (namespace UnityEngine): the objects, components and
// services that the game's scripts call, and no more. The engine itself cannot run here; Engine.cs
// plays its running part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>A copy of the object with its components and children, placed in the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>A component leaves its object; an object leaves the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction here is immediate and only detaches the object, which stays usable;
            // Unity destroys at the end of the frame, and a destroyed object then compares equal
            // to null.
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                Engine.roots.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A new object at the scene's root.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // The component's Awake waits for the next Engine frame here, while Unity calls Awake
            // during AddComponent on an active object.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
            {
                // MemberwiseClone is shallow, so a field that refers to another object inside the
                // original still refers to it; Unity points such references at the copies.
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.Copy();
                childCopy.transform.SetParent(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;

        public Vector3 position
        {
            // Only positions are added, and the parent's rotation and scale are ignored, unlike
            // Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Throws when the index is out of range, as the engine does.</summary>
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);

        /// <summary>Moves under another parent (null: the scene's root), keeping the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
            position = world;
        }

        /// <summary>Turns to face the target (yaw, then pitch); a null target is ignored, as the engine does.</summary>
        public void LookAt(Transform target)
        {
            if (target == null) return;
            Vector3 d = target.position - position;
            if (d.x == 0 && d.y == 0 && d.z == 0) return;
            double yaw = Math.Atan2(d.x, d.z) / 2, pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
            rotation = new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; the engine resumes it later.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.routine == routine);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never returns to false here, while Unity stops once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        /// <summary>Prints the address; nothing is opened.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : OperatingSystem.IsIOS() ? RuntimePlatform.IPhonePlayer : RuntimePlatform.LinuxPlayer;
    }

    /// <summary>Saved integers, kept in a plain file of "key=value" lines, so progress lasts between
    /// runs. The environment variable PLAYERPREFS names another file.</summary>
    public static class PlayerPrefs
    {
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        /// <summary>Every saved key, for the host's show.</summary>
        public static SortedDictionary<string, int> Read()
        {
            var prefs = new SortedDictionary<string, int>();
            if (File.Exists(Path))
                foreach (string[] pair in File.ReadAllLines(Path).Select(line => line.Split('=', 2)))
                    prefs[pair[0]] = int.Parse(pair[1]);
            return prefs;
        }

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;
        public static bool HasKey(string key) => Read().ContainsKey(key);

        /// <summary>
        /// Every call reads or rewrites the whole file, while Unity keeps prefs in memory until
        /// they are saved.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(Path, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
