// A stand-in for the Unity engine, not the engine: objects, components and look-ups of the one world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Keeps the object through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        /// <summary>A component added while the scene runs wakes at once; a RectTransform replaces the Transform.</summary>
        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            if (component is MonoBehaviour b) Engine.Wake(b);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) Engine.Wake(b);
                else if (b.awake && b.enabled) Engine.Send(b, "OnDisable");
            }
        }

        /// <summary>Active objects only.</summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        /// <summary>Sends OnEnable or OnDisable to a woken script on an active object.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awake && gameObject.activeSelf)
                    Engine.Send(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    /// <summary>Gets Awake, OnEnable, Start, Update, OnDisable and the trigger messages by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    /// <summary>The transform of a UI object: position is its centre in screen points.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) =>
            Mathf.Abs(screenPoint.x - rect.position.x) * 2 <= rect.sizeDelta.x
            && Mathf.Abs(screenPoint.y - rect.position.y) * 2 <= rect.sizeDelta.y;
    }

    /// <summary>A box of size around the object's position; overlaps start and end trigger messages.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other) =>
            Mathf.Abs(transform.position.x - other.transform.position.x) * 2 < size.x + other.size.x
            && Mathf.Abs(transform.position.y - other.transform.position.y) * 2 < size.y + other.size.y;
    }

    public class ScriptableObject : Object { }

    /// <summary>Blank placeholders for art, fonts and sound.</summary>
    public class Sprite : Object { }
    public class Font : Object { }
    public class AnimationClip : Object { }
    public class AudioClip : Object { }
}
