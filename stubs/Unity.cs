// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts call,
// and a frame loop (Engine) through which a host loads scenes, runs frames and sends clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;

        /// <summary>
        /// Destroying a component removes its whole GameObject here, at the end of the current
        /// Frame, while Unity's Destroy removes only that component.
        /// </summary>
        public static void Destroy(Object o) => Engine.Dead.Add(Owner(o));

        public static void DontDestroyOnLoad(Object o) => Owner(o).kept = true;
    }

    public class GameObject : Object
    {
        public string tag;
        public bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// Awake is not called here but at the next Frame, unlike Unity, which calls Awake during
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// A tag that was never defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(o => o.active && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component { public Vector3 position; }
    public class Camera : Component { }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        /// <summary>
        /// Plays no sound, only prints the clip's name.
        /// </summary>
        public void Play() => Console.WriteLine("sound: " + clip.name);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Time { public static float deltaTime; }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal bool done;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            Engine.Routines.Add(c);
            return c;
        }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Read().GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        // The build settings, scene names by build index, and the host's call that fills a scene.
        public static string[] levels = { };
        public static Action<int> Fill;
        public static int loadedLevel;
        internal static int toLoad = -1;

        public static void LoadLevel(string name) => Load(Array.IndexOf(levels, name), name);

        public static void LoadLevel(int index) => Load(index, index.ToString());

        static void Load(int index, string asked)
        {
            if (index < 0 || index >= levels.Length)
                Console.WriteLine($"error: scene {asked} is not in the build settings");
            else
                toLoad = index;
        }
    }

    // The frame loop, for the host.
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Routines = new List<Coroutine>();
        internal static readonly List<GameObject> Dead = new List<GameObject>();
        static double time;

        /// <summary>
        /// Only removal from Objects stops a coroutine here; Unity also stops coroutines when their
        /// object is deactivated, while this stub keeps running them.
        /// </summary>
        static bool Alive(Coroutine c) => Objects.Contains(c.owner.gameObject);

        static IEnumerable<MonoBehaviour> Scripts() =>
            Objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Unity finds these methods by name.
        static object Call(MonoBehaviour m, string method) =>
            m.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(m, null);

        internal static void Step(Coroutine c)
        {
            if (c.waitFor is double until && time < until - 1e-6 || c.waitFor is Coroutine { done: false })
                return;
            if (!c.routine.MoveNext())
                c.done = true;
            else
                c.waitFor = c.routine.Current is WaitForSeconds w ? time + w.seconds : c.routine.Current;
        }

        public static void Frame(float deltaTime)
        {
            if (Application.toLoad >= 0)
            {
                Objects.RemoveAll(o => !o.kept);
                Application.loadedLevel = Application.toLoad;
                Application.toLoad = -1;
                Console.WriteLine("scene: " + Application.levels[Application.loadedLevel]);
                Application.Fill(Application.loadedLevel);
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;
            var running = Routines.Where(Alive).ToList();
            var scripts = Scripts();
            foreach (var m in scripts.Where(m => !m.awoken))
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            foreach (var m in scripts.Where(m => !m.started))
            {
                m.started = true;
                if (Call(m, "Start") is IEnumerator routine)
                    m.StartCoroutine_Auto(routine);
            }
            foreach (var m in Scripts())
                Call(m, "Update");
            foreach (var c in running)
                Step(c);
            Objects.RemoveAll(Dead.Contains);
            Dead.Clear();
            Routines.RemoveAll(c => c.done || !Alive(c));
        }

        /// <summary>
        /// Any active object takes clicks here, while Unity sends OnMouseDown only to objects with
        /// a collider.
        /// </summary>
        public static void Click(GameObject o)
        {
            if (o.active)
                foreach (var m in o.components.OfType<MonoBehaviour>())
                    Call(m, "OnMouseDown");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
