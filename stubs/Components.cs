// Plain stand-in for the Unity engine: scene loading, UI and TextMeshPro, with only what the scripts and host use.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Host side.
        public static int? loadedScene { get; internal set; }

        public static void LoadScene(int sceneBuildIndex) => loadedScene = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        // Host side: what a click calls.
        public Action onClick;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
