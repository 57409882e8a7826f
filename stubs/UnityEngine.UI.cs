// Stand-in for the Unity engine's scene, UI and event modules: the members that are called.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What builds each scene, by name: the example's part.</summary>
        public static Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        public static string s_Loaded;
        internal static AsyncOperation s_Pending;

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => s_Pending = new AsyncOperation { m_Scene = sceneName };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Color color; }
    public class Slider : Component { public Action<float> onValueChanged; }
    public class Button : Component { public bool interactable = true; public Action onClick; }
}

namespace UnityEngine.EventSystems
{
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public class PointerEventData { public Vector2 delta; }
}
