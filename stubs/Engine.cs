/*
 * Stand-in for the Unity engine (UnityEngine): objects, components, behaviours, time, saved
 * preferences, input and the device calls that the game's scripts use. Nothing is rendered and
 * nothing is simulated by physics; StandIn.FrameLoop runs the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Only GameObjects are instantiated here: the copy is active, with copies of the components.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            // Only the components are copied here; the original's children are not, unlike Unity,
            // which copies the whole child hierarchy.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                copy.components.Add(component.CopyFor(copy));
            return copy as T;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
            FrameLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        /// <summary>
        /// This only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Finds an object active in the hierarchy by its name.
        public static GameObject Find(string name) => FrameLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            // The local position is kept when the parent changes, unlike Unity's parent setter,
            // which keeps the world position.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Enumerates the children, as Unity's Transform does.
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        public void StartCoroutine(IEnumerator routine) => FrameLoop.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => FrameLoop.routines.RemoveAll(r => r.routine == routine);
        public void StopAllCoroutines() => FrameLoop.routines.RemoveAll(r => r.owner == this);
        public void Invoke(string methodName, float time) => FrameLoop.invokes.Add(new FrameLoop.Pending { owner = this, method = methodName, at = FrameLoop.time + time });
        public void CancelInvoke(string methodName) => FrameLoop.invokes.RemoveAll(p => p.owner == this && p.method == methodName);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// This compares components exactly, unlike Unity, whose == treats nearly equal vectors as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() => Console.WriteLine("sound: " + clip?.name);
    }

    // Kept in memory; read at first use from, and written by Save to, the file that PLAYER_PREFS names.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> saved;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "playerprefs.txt";

        static Dictionary<string, object> Saved
        {
            get
            {
                if (saved == null)
                {
                    saved = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                        foreach (string[] entry in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
                            saved[entry[0]] = entry[1] == "int" ? int.Parse(entry[2]) : entry[2];
                }
                return saved;
            }
        }

        public static string GetString(string key) => Saved.TryGetValue(key, out object value) && value is string text ? text : "";
        public static int GetInt(string key) => Saved.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static void SetString(string key, string value) => Saved[key] = value;
        public static void SetInt(string key, int value) => Saved[key] = value;
        public static void DeleteAll() => Saved.Clear();

        public static void Save() =>
            File.WriteAllLines(FilePath, Saved.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => FrameLoop.keysDown.Contains(key);
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            FrameLoop.quitRequested = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}
