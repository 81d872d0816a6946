// A stand-in for the Unity engine, not the engine: the host (example/, tests/) builds the scenes and
// runs the frames here, and the scripts get their messages by name as the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static bool loading;
        internal static int frameCount;

        /// <summary>Builds a scene's objects by build index, as the engine loads a scene file.</summary>
        public static Action<int> BuildScene;
        /// <summary>False once Application.Quit is called.</summary>
        public static bool Running { get; internal set; }

        /// <summary>A fresh world: loads the first scene, then runs the AfterSceneLoad methods once.</summary>
        public static void Start(Action<int> buildScene, int firstScene)
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            touching.Clear();
            Input.held.Clear();
            Input.down.Clear();
            Time.time = Time.deltaTime = frameCount = 0;
            Running = true;
            SceneManager.Reset();
            BuildScene = buildScene;
            SceneManager.LoadScene(firstScene);
            var afterSceneLoad = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
                .SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.AfterSceneLoad);
            foreach (var method in afterSceneLoad.ToList())
                method.Invoke(null, null);
        }

        /// <summary>One frame: triggers, Start, Update, due Invokes and coroutines, then the frame's key presses end.
        /// After Application.Quit no frame runs.</summary>
        public static void Frame(float deltaTime)
        {
            if (!Running) return;
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Triggers();
            foreach (var b in Behaviours().Where(b => !b.started))
                if (Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (var b in Behaviours().Where(b => b.started))
                if (Live(b)) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.gameObject.destroyed) Send(i.owner, i.method);
            }
            foreach (var c in coroutines.Where(c => c.frame < frameCount && c.due <= Time.time).ToList())
            {
                if (!coroutines.Contains(c)) continue;
                if (c.owner.gameObject.activeSelf && !c.owner.gameObject.destroyed) c.Step();
                else coroutines.Remove(c);
            }
            Input.down.Clear();
        }

        public static void Press(string key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(string key) => Input.held.Remove(key);

        /// <summary>Sets a field as the inspector would, [SerializeField] private ones too.</summary>
        public static void SetSerialized(Object target, string field, object value) =>
            target.GetType().GetField(field, Members).SetValue(target, value);

        internal static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour b) => b.awake && b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed;

        /// <summary>Awake once, then OnEnable, when the object is active and no scene is being built.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (loading || !b.gameObject.activeSelf || b.gameObject.destroyed) return;
            if (!b.awake) { b.awake = true; Send(b, "Awake"); }
            if (b.enabled) Send(b, "OnEnable");
        }

        /// <summary>Calls the script's own method of that name, private or public, on its class or a base class.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            for (var type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, Members | BindingFlags.DeclaredOnly);
                if (method == null) continue;
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        }

        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>(
                from a in colliders from b in colliders
                where a.gameObject != b.gameObject && a.Overlaps(b) select (a, b));
            foreach (var (a, b) in now.Except(touching).ToList()) SendAll(a.gameObject, "OnTriggerEnter2D", b);
            foreach (var (a, b) in touching.Except(now).ToList()) SendAll(a.gameObject, "OnTriggerExit2D", b);
            touching = now;
        }

        static void SendAll(GameObject target, string message, object arg)
        {
            if (target.destroyed) return;
            foreach (var b in target.components.OfType<MonoBehaviour>().Where(b => b.awake).ToList())
                Send(b, message, arg);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float due;
        internal int frame;

        /// <summary>Runs to the next yield: null waits a frame, WaitForSeconds its time.</summary>
        internal void Step()
        {
            frame = Engine.frameCount;
            if (!routine.MoveNext()) { Engine.coroutines.Remove(this); return; }
            due = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
