// Stand-in for the Unity engine: the frame that the engine runs, time, input, the log and the
// application, with the one call a host (the example, a test) makes to run a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        internal static string sceneToLoad;
        internal static double now;

        // One frame: Start, Update, due Invokes, rigidbody motion, then the end of the frame
        // (Destroy, a scene load). What is added during the frame starts in the next one.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            List<MonoBehaviour> behaviours = objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.gameObject.activeInHierarchy) Call(b, "Update");

            var due = invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(i => i.due <= now);
            foreach (var i in due)
                if (!i.target.destroyed) Call(i.target, i.method);

            foreach (GameObject go in objects)
                if (go.activeInHierarchy && go.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                {
                    Vector3 p = go.transform.position;
                    go.transform.position = new Vector3(p.x + body.velocity.x * deltaTime, p.y + body.velocity.y * deltaTime, p.z);
                }

            foreach (var d in destroys.Where(d => d.due <= now).ToList()) Remove(d.target);
            destroys.RemoveAll(d => d.due <= now);
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parent is null && !go.kept) Remove(go);
                SceneManager.Loaded(name);
            }
            Input.down = false;
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.parent = null;
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        // Calls a script's message by name, private or public, as the engine does; absent is fine.
        internal static void Call(object target, string method, object value = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static bool held;
        internal static bool down;

        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => down;

        // The host holds or releases the left button; a press is a click in the next frame.
        public static void SetMouseButton(bool value)
        {
            down = value && !held;
            held = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
