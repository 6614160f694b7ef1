// A plain stand-in for the Unity engine: what src/ calls, and the player's scenes and frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Rendering { }

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int buildIndex) => Player.Next = buildIndex;
        /// <summary>
        /// A name that is not in Scenes gives index -1, so nothing loads and no message appears,
        /// whereas Unity logs an error.
        /// </summary>
        public static void LoadScene(string name) => LoadScene(Array.FindIndex(Player.Scenes, s => s.name == name));
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { public Color color = Color.white; }
    public class Button : Behaviour { public UnityEvent onClick = new(); }
}

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        /// <summary>
        /// A component passed here removes nothing, and a GameObject is removed at once, whereas
        /// Unity also destroys components and waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object target) => GameObject.All.Remove(target as GameObject);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Player.Step(new Coroutine { routine = routine });
    }

    public class GameObject : Object
    {
        internal static List<GameObject> All = new();
        internal List<Component> components = new();
        internal bool active = true, kept;
        public string tag;
        public Transform transform;
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); All.Add(this); }
        public void SetActive(bool value) => active = value;
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => All.Find(o => o.active && o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => All.Where(o => o.active && o.tag == tag).ToArray();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public Transform GetChild(int index) => GameObject.All.Where(o => o.transform.parent == this).ElementAt(index).transform;
    }

    public class Coroutine { internal IEnumerator routine; internal int frame; internal decimal time; }
    public class WaitForSecondsRealtime(float time) { internal decimal time = (decimal)time; }
    public static class Time { public static float deltaTime; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Application
    {
        public static void Quit() => Environment.Exit(0);
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class PlayerPrefs
    {
        const string Store = "playerprefs.txt";
        public static string GetString(string key) => (File.Exists(Store) ? File.ReadLines(Store) : []).Select(l => l.Split('=', 2)).LastOrDefault(p => p[0] == key)?[1] ?? "";
        public static void SetString(string key, string value) => File.AppendAllLines(Store, [key + "=" + value]);
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down;
        public static bool GetMouseButtonDown(int button) => down && button == 0;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// With no active object tagged MainCamera this throws, whereas Unity gives null.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>();
        /// <summary>
        /// The point comes back unchanged, so screen and world coordinates match here, whereas
        /// Unity maps the point through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Behaviour { public Vector2 size; }
    public struct RaycastHit2D { public Collider2D collider; }

    public static class Physics2D
    {
        /// <summary>
        /// The direction is ignored. This only tests whether the point lies inside the box of the
        /// first active object with a Collider2D, in creation order, whereas Unity casts a ray.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 point, Vector2 direction) => new() { collider = GameObject.All.Where(o => o.active)
            .Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && Math.Abs(point.x - c.transform.position.x) * 2 <= c.size.x
            && Math.Abs(point.y - c.transform.position.y) * 2 <= c.size.y) };
    }

    public class SpriteRenderer : Component { public Color color = Color.white; }
    /// <summary>
    /// Play does nothing here, whereas Unity plays the clip.
    /// </summary>
    public class AudioSource : Behaviour { public void Play() { } }

    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public record struct Vector2(float x, float y) { public static Vector2 zero => default; }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new(1, 1, 1, 1);
        public override string ToString() => $"{r},{g},{b},{a}";
    }

    // Each frame moves one exact clock and runs the scripts in Unity's order.
    static class Player
    {
        internal static (string name, Action build)[] Scenes;
        internal static int Next = -1;
        static int frames;
        static decimal clock;
        static List<Coroutine> routines = new();

        internal static void Frame(float length)
        {
            Time.deltaTime = length;
            clock += (decimal)length;
            frames++;
            if (Next >= 0)
            {
                GameObject.All.RemoveAll(o => !o.kept);
                Scenes[Next].build();
                Next = -1;
            }
            foreach (var s in Scripts().Where(s => !s.awake)) { s.awake = true; Call(s, "Awake"); }
            foreach (var s in Scripts().Where(s => !s.started)) { s.started = true; Call(s, "Start"); }
            foreach (var s in Scripts()) Call(s, "Update");
            foreach (var c in routines.ToList()) if (frames > c.frame && clock >= c.time) Step(c);
            Input.down = false;
        }

        internal static Coroutine Step(Coroutine c)
        {
            routines.Remove(c);
            if (!c.routine.MoveNext()) return c;
            c.frame = frames;
            c.time = clock + ((c.routine.Current as WaitForSecondsRealtime)?.time ?? 0);
            routines.Add(c);
            return c;
        }

        static List<MonoBehaviour> Scripts() =>
            GameObject.All.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}
