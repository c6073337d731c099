// Stand-in for the Unity engine: not Unity, only the members that the kit, the other stand-ins and
// the example call. It keeps the scene's objects in memory, runs the scripts' Awake, Start, Update
// and OnDestroy as the engine does, and prints to the console what the engine would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum ScreenOrientation { AutoRotation }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

    public enum KeyCode { Escape }

    public enum TextureFormat { RGB24 }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal static readonly List<Component> liveComponents = new List<Component>();

        public string name { get; set; }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return liveComponents.FindAll(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// Loading a scene here keeps every object, so there is nothing to mark.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static void Destroy(Object target)
        {
            GameObject go = target as GameObject;
            if (go != null)
            {
                GameObject.liveObjects.Remove(go);
                foreach (Component component in go.components.ToArray()) { Destroy(component); }
                return;
            }
            Component destroyed = target as Component;
            if (destroyed != null && liveComponents.Remove(destroyed))
            {
                destroyed.gameObject.components.Remove(destroyed);
                (destroyed as MonoBehaviour)?.Call("OnDestroy");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent) { parent = newParent; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Runs the routine up to its first yield; the host resumes it at the end of each frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (Step(routine)) { coroutines.Add(routine); }
        }

        internal void ResumeCoroutines()
        {
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                if (!Step(routine)) { coroutines.Remove(routine); }
            }
        }

        static bool Step(IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); return false; }
        }

        /// <summary>
        /// Finds the message by name whatever its access, the most derived first, as the engine
        /// does; an exception is printed and the frame goes on.
        /// </summary>
        internal void Call(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) { continue; }
                try { method.Invoke(this, null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                return;
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T) Activator.CreateInstance(typeof(T));
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> liveObjects = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            liveObjects.Add(this);
        }

        /// <summary>
        /// The component's Awake runs before this returns.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T) Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            liveComponents.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) { return found; }
            }
            return default(T);
        }

        /// <summary>
        /// Finds an object by name, or by a "A/B" path of names; a path that starts with "/" starts
        /// at the scene root.
        /// </summary>
        public static GameObject Find(string name)
        {
            bool fromRoot = name.StartsWith("/");
            string[] names = name.Trim('/').Split('/');
            foreach (GameObject go in liveObjects)
            {
                Transform current = go.transform;
                int i = names.Length - 1;
                while (i >= 0 && current != null && current.gameObject.name == names[i])
                {
                    current = current.parent;
                    i--;
                }
                if (i < 0 && (!fromRoot || current == null)) { return go; }
            }
            return null;
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// There is no renderer here, so the pixels read stay blank.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class WaitForEndOfFrame { }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public static class Resources
    {
        static readonly string[] IMAGE_EXTENSIONS = { ".png", ".jpg", ".jpeg" };

        /// <summary>
        /// Looks in the Resources folder beside the program: an image gives a Sprite named after it.
        /// </summary>
        public static Object Load(string path)
        {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string extension in IMAGE_EXTENSIONS)
            {
                if (File.Exists(basePath + extension))
                {
                    return new Sprite { name = Path.GetFileName(path) };
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) { values[key] = value; }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void Save() { }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Print("", message); }

        public static void LogWarning(object message) { Print("Warning: ", message); }

        public static void LogError(object message) { Print("Error: ", message); }

        static void Print(string level, object message)
        {
            Console.WriteLine(level + Convert.ToString(message).TrimEnd('\n'));
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = Environment.MachineName;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static string loadedLevelName { get; private set; } = "";

        public static void OpenURL(string url) { Console.WriteLine("Application: open " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application: quit");
            EngineHost.QuitRequested = true;
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("Application: scene " + name + " loaded");
        }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    /// <summary>
    /// The host's part: it presses keys and runs frames, and tells whether the game asked to quit.
    /// </summary>
    public static class EngineHost
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool QuitRequested { get; set; }

        /// <summary>
        /// The key reads as down during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        /// <summary>
        /// Start for scripts that have not started, Update for all, then the coroutines waiting for
        /// the end of the frame.
        /// </summary>
        public static void RunFrame()
        {
            Input.keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started) { continue; }
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started) { behaviour.Call("Update"); }
            }
            foreach (MonoBehaviour behaviour in Behaviours()) { behaviour.ResumeCoroutines(); }
            Input.keysDown = new HashSet<KeyCode>();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Object.liveComponents.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour) c);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }
}
