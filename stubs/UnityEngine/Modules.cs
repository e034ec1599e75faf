// A stand-in for the Unity engine's modules that src/ uses: UI, events, scenes, navigation and TextMesh Pro.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray()) listener();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>Records the scene that the scripts ask for; no scene is loaded.</summary>
    public static class SceneManager
    {
        internal static Scene requested = new Scene { buildIndex = -1 };

        public static void LoadScene(string sceneName) => requested = new Scene { name = sceneName, buildIndex = -1 };
        /// <summary>
        /// Loading by index leaves the recorded scene's name null here, while a scene loaded in
        /// Unity carries its own name.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => requested = new Scene { buildIndex = sceneBuildIndex };
        public static Scene GetActiveScene() => requested;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Keeps the destination; no path is walked.</summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            // This always returns true here, while Unity returns false when the agent cannot
            // request a path, for example when it is off a NavMesh.
            return true;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public int value;
    }
}
