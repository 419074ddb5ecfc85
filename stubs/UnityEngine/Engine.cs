// Stand-in for the Unity engine, which is not rebuilt here: only the parts of its API that the
// game's scripts and the example host call, with the run-time rules the scripts rely on
// (messages by name, coroutines, scaled time, saved settings).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Removes the object from the scene at once, and a component passed in removes
            // nothing. Unity destroys at the end of the frame and also destroys components.
            SceneManager.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Hiding calls no OnDisable here, unlike Unity, which calls it on each enabled script
            // of the object.
            if (value)
                foreach (Component c in components.ToArray()) c.Wake();
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (active) c.Wake();
            return c;
        }

        /// <summary>Calls the method on every script of the object, disabled ones included, as Unity does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()) script.Send(methodName, value);
        }

        /// <summary>Unlike Unity's, it finds hidden objects too: the host looks at them.</summary>
        public static GameObject Find(string name)
        {
            return SceneManager.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        // Called when the component is added to a shown object, its object is shown, or it is enabled.
        internal virtual void Wake() { }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                // Disabling calls no OnDisable here, unlike Unity, which does.
                if (value && gameObject.activeSelf) Wake();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        bool awoken;
        internal bool started;

        internal override void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled) Send("OnEnable");
        }

        internal object Send(string methodName, params object[] args)
        {
            MethodInfo method;
            if (!methods.TryGetValue((GetType(), methodName), out method))
                methods[(GetType(), methodName)] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A missing method is skipped silently, so SendMessage never reports a missing
            // receiver. Unity's default logs an error in that case.
            if (method == null) return null;
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public void StartCoroutine(string methodName)
        {
            SceneManager.Run((IEnumerator)Send(methodName));
        }
    }

    public class Transform : Component
    {
        // No parenting here, so the local position and the position are one value.
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 localPosition { get { return position; } set { position = value; } }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static double time;
    }

    /// <summary>Saved settings, kept as key=value lines in the file at path.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        public static int GetInt(string key)
        {
            int value;
            Load().TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> all = Load();
            all[key] = value;
            // Each call rewrites the file at once, while Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
        }

        static Dictionary<string, int> Load()
        {
            Dictionary<string, int> all = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('=');
                    all[pair[0]] = int.Parse(pair[1]);
                }
            return all;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log("sound " + gameObject.name + (AudioListener.pause || AudioListener.volume == 0 ? " (muted)" : ""));
        }
    }

    public class Animator : Component
    {
        public string[] layers = { "Base Layer" };
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void SetBool(string name, bool value) { Debug.Log(gameObject.name + ": " + name + " = " + value); }

        public int GetLayerIndex(string layerName) { return Array.IndexOf(layers, layerName); }

        public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
    }

    public class Collider : Component
    {
    }

    public static class Application
    {
        /// <summary>Set by Quit: the host's loop stops.</summary>
        public static bool quit;

        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        public static void Quit()
        {
            Debug.Log("quit");
            quit = true;
        }

        // No browser here: the address is printed.
        public static void OpenURL(string url) { Debug.Log("open " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
