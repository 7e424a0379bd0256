// A plain stand-in for the Unity engine, which cannot run here: only the members that are called.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        public string name;

        public static implicit operator bool(Object o)
        {
            return o != null;
        }
    }

    public class Component : Object {

        public GameObject gameObject;
    }

    public class GameObject : Object {

        public bool activeSelf = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is MonoBehaviour script)
            {
                MonoBehaviour.live.Add(script);
                script.Send("Awake");
                script.Send("OnEnable");
            }
            return component;
        }
    }

    public class MonoBehaviour : Component {

        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        bool started;

        internal void Send(string message)
        {
            // Only non-public methods are found, so a public Awake or Start is never called,
            // unlike Unity, which calls them whatever their access.
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        // One frame: Start of new scripts, LateUpdate of all, then the frame's end.
        public static void PlayFrame()
        {
            for (int i = 0; i < live.Count; i++)
            {
                if (!live[i].started)
                {
                    live[i].started = true;
                    live[i].Send("Start");
                }
            }
            // No Update is sent, unlike Unity, which calls Update before LateUpdate each frame.
            for (int i = 0; i < live.Count; i++)
            {
                live[i].Send("LateUpdate");
            }
            Screen.shown = Screen.wanted;
        }
    }

    public class Sprite : Object {
    }

    public class HeaderAttribute : System.Attribute {

        public HeaderAttribute(string header)
        {
        }
    }

    public static class AudioListener {

        public static float volume = 1;
        public static bool pause;
    }

    public static class PlayerPrefs {

        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return saved.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class Screen {

        internal static bool shown, wanted;

        // A switch takes effect at the end of the frame.
        public static bool fullScreen
        {
            get { return shown; }
            set { wanted = value; }
        }
    }

    public static class QualitySettings {

        static int level;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }

    public static class Time {

        public static float timeScale = 1;
    }
}

namespace UnityEngine.UI {

    public class Text : Component {

        public string text;
    }

    public class Image : Component {

        public Sprite sprite;
    }

    public class Slider : Component {

        public float value;
    }
}

namespace UnityEngine.SceneManagement {

    public struct Scene {

        public int buildIndex;
    }

    public static class SceneManager {

        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            // Scripts are disabled and dropped at once here, while Unity finishes a LoadScene on
            // the next frame.
            foreach (MonoBehaviour script in MonoBehaviour.live)
            {
                script.Send("OnDisable");
            }
            MonoBehaviour.live.Clear();
            active.buildIndex = sceneBuildIndex;
        }
    }
}
