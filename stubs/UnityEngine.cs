// Stand-in for the Unity engine: only what the level's scripts call, plus Engine, which does the
// engine's part for a scene (objects, frames, timed calls). Nothing is drawn and there is no physics:
// the start and the tests report triggers and collisions with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object { public string name; }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        readonly List<(float at, string method)> invokes = new();
        readonly List<(float at, IEnumerator routine)> routines = new();

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }

        /// <summary>Calls a method of this behaviour by name, whatever its access, as Unity's messages do.</summary>
        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal void RunDue()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList()) { invokes.Remove(i); Call(i.method); }
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList()) { routines.Remove(r); StartCoroutine(r.routine); }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => active;
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        internal List<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToList();

        public void SendMessage(string methodName, object value = null) => behaviours.ForEach(b => b.Call(methodName, value));
    }

    public class Transform : Component { public Vector3 position; }
    public class Rigidbody : Component { public bool isKinematic; }
    public class Collider : Component { }
    public class Collision { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in memory, not on disk.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application { public static string loadedLevelName; }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    /// <summary>Reaches, instead of a Java class through JNI, the class of the same full name in stubs/.</summary>
    public class AndroidJavaObject
    {
        readonly object target;

        public AndroidJavaObject(string className, params object[] args) =>
            target = Activator.CreateInstance(typeof(AndroidJavaObject).Assembly.GetType(className, true), args);

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)target.GetType().GetMethod(methodName).Invoke(target, args);
    }

    /// <summary>
    /// Not Unity's: plays the scene as Unity would, in frames of 1/64 s. Each frame runs Start once and then
    /// Update on the behaviours of active objects, then the Invoke calls and coroutines due on scaled time.
    /// </summary>
    public static class Engine
    {
        public const float frame = 1f / 64;
        internal static readonly List<GameObject> objects = new();

        /// <summary>A fresh scene: no objects, time running, the given scene name.</summary>
        public static void LoadScene(string name)
        {
            objects.Clear();
            Application.loadedLevelName = name;
            Time.timeScale = 1;
            Time.time = 0;
        }

        public static void Play(float seconds)
        {
            for (int n = (int)MathF.Round(seconds / frame); n > 0; n--)
            {
                Time.deltaTime = frame * Time.timeScale;
                Time.time += Time.deltaTime;
                var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours).ToList();
                foreach (var b in live.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
                live.ForEach(b => b.Call("Update"));
                objects.SelectMany(o => o.behaviours).ToList().ForEach(b => b.RunDue());
            }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Clamps its value between minValue and maxValue, as Unity's slider does.</summary>
    public class Slider : Behaviour
    {
        public float minValue = 0, maxValue = 1;
        float current;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }
}
