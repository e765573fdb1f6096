// Stand-in for the engine's UI and scene-loading API (namespaces UnityEngine.UI and
// UnityEngine.SceneManagement): the members the scripts call.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        /// <summary>Clamped to 0..1, as the engine does.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
