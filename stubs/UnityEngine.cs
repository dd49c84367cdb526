// Stand-in for the Unity engine: a plain scene of GameObjects and a player loop that a host drives,
// with no renderer, sound device or browser. Only the members that the game and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Copies a GameObject with its components' fields, transform values and children.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, since a component throws on the cast, and
            // components are cloned shallowly, so lists and styles stay shared; Unity copies
            // components too and duplicates their serialized lists.
            var copy = Copy((GameObject)(Object)original, null);
            copy.name += "(Clone)";
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            copy.transform.parent = parent;
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components)
            {
                // A copied behaviour keeps its started flag, so a copy of one that already started
                // never gets Start, unlike in Unity.
                copy.Attach(component.Copy());
            }
            foreach (var child in original.transform.children.ToList())
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        public static void DestroyImmediate(Object obj)
        {
            // The object only leaves the scene here and stays usable; Unity destroys it with its
            // components, which then compare equal to null.
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            GameObject.roots.Remove(gameObject);
        }

        // Components on objects active in the hierarchy only.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.roots.ToList().SelectMany(root => root.GetComponentsInChildren<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            ownTransform.gameObject = this;
            roots.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, while Unity also runs Awake on the components of an
            // object activated for the first time.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) PlayerLoop.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            found.AddRange(components.OfType<T>());
            foreach (var child in transform.children.ToList())
            {
                if (includeInactive || child.gameObject.activeSelf) child.gameObject.Collect(found, includeInactive);
            }
        }

        // An active root by name, as "/Name".
        public static GameObject Find(string path)
        {
            return roots.FirstOrDefault(root => root.activeSelf && "/" + root.name == path);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting it moves the object under the new parent, or to the scene's root.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform == null) GameObject.roots.Remove(gameObject);
                else parentTransform.children.Remove(this);
                // Local position, rotation and scale are kept here; Unity keeps the world position
                // and changes the local values.
                parentTransform = value;
                if (value == null) GameObject.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Rect
    {
    }

    public struct Color
    {
    }

    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        // No sound device: playing prints the clip's name.
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;

        internal GUIStyleState Copy()
        {
            return (GUIStyleState)MemberwiseClone();
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            normal = other.normal.Copy();
            active = other.active.Copy();
            hover = other.hover.Copy();
        }
    }

    // No renderer: each call adds its caption and background to this frame's screen text; a button
    // returns true when the host's pending click names its caption.
    public static class GUI
    {
        public static readonly List<string> ScreenText = new List<string>();
        internal static string click;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            ScreenText.Add("[" + text + "]" + Background(style));
            if (click == null || click != text) return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            ScreenText.Add(text + Background(style));
        }

        static string Background(GUIStyle style)
        {
            return style.normal.background == null ? "" : " " + style.normal.background.name;
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static bool isPlaying;

        // There is one scene: loading a level only sets its index.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
        }

        // No browser: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public static class Time
    {
        public static float time;
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    // Prefs are kept in a key=value text file that the setting PLAYERPREFS names.
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue)
        {
            var file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
            if (!File.Exists(file)) return defaultValue;
            var line = File.ReadLines(file).FirstOrDefault(l => l.StartsWith(key + "="));
            return line == null ? defaultValue : int.Parse(line.Substring(key.Length + 1));
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Multiline : Attribute
    {
    }

    // The host's side: a new scene, and frames that call Start once, then Update, then OnGUI.
    public static class PlayerLoop
    {
        public const float Step = 0.1f;

        public static void NewScene()
        {
            GameObject.roots.Clear();
            Time.time = 0;
            Application.loadedLevel = 0;
            Application.isPlaying = true;
        }

        public static void Frame(string click = null)
        {
            Time.time += Step;
            GUI.click = click;
            GUI.ScreenText.Clear();
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in behaviours) Send(b, "Update");
            // OnGUI runs once a frame here, while Unity may call it several times a frame, once
            // per GUI event.
            foreach (var b in behaviours) Send(b, "OnGUI");
            GUI.click = null;
        }

        internal static void Send(Component component, string message)
        {
            var behaviour = component as Behaviour;
            // A disabled behaviour gets no message here, not even Awake, which Unity still sends
            // to disabled scripts on active objects.
            if (behaviour == null || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) return;
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(behaviour, null);
        }
    }
}
