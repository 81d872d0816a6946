// A stand-in for the Unity engine, not the engine: the UI, event system and scene types the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Selectable : Behaviour
    {
        public ColorBlock colors;
    }

    public class Button : Selectable { }
    public class Slider : Selectable { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class StandaloneInputModule : MonoBehaviour
    {
        public bool forceModuleActive;
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void Reset() => sceneLoaded = null;

        public static Scene GetActiveScene() => active;

        /// <summary>Ends every object but the kept ones, builds the scene's objects, wakes them, then raises sceneLoaded.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            // The load runs to its end within this call, and sceneLoaded is raised before the call
            // returns, while Unity finishes a LoadScene only on the next frame.
            foreach (var o in Engine.objects.FindAll(o => !o.kept))
            {
                o.SetActive(false);
                o.destroyed = true;
                Engine.objects.Remove(o);
            }
            active = new Scene { buildIndex = sceneBuildIndex };
            Engine.loading = true;
            try { Engine.BuildScene(sceneBuildIndex); }
            finally { Engine.loading = false; }
            foreach (var b in Engine.Behaviours().FindAll(b => !b.awake))
                Engine.Wake(b);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
