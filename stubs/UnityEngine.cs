// Stand-in for the Unity engine (its Unity 4 API): the members that the game's scripts call, and the
// frame loop that Host/ and the tests drive. No rendering and no physics geometry: a tap hits the
// active object of its name that has a Collider.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            Engine.destroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            (component != null ? component.gameObject : (GameObject)target).kept = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal bool kept;
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; }
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>
        /// Only sets the flag here; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Creates the component with new and calls no Awake; Unity builds it itself and runs Awake
        /// at once for an added script.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                Engine.Write("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else
                Engine.timers.Add(new Engine.Timer { owner = this, method = method, due = Time.time + time, rate = repeatRate });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Timer { owner = this, routine = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// The frame loop: scenes built by name, frames of 1/30 s, taps, and one log of timed lines.
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public MethodInfo method;
            public IEnumerator routine;
            public float due, rate;
        }

        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Log = new List<string>();
        public static bool quit;
        internal static List<Object> destroys = new List<Object>();
        internal static List<Timer> timers = new List<Timer>();
        internal static string level, tapped;
        static int frame;

        /// <summary>
        /// A fresh run: no objects, time 0, sound on, and PlayerPrefs read again from their file.
        /// </summary>
        public static void Reset()
        {
            Objects.Clear();
            Log.Clear();
            destroys.Clear();
            timers.Clear();
            quit = false;
            level = tapped = Application.loadedLevelName = null;
            Time.time = frame = 0;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            PlayerPrefs.values = null;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--)
                Frame();
        }

        public static void Tap(string name)
        {
            tapped = name;
            Frame();
            tapped = null;
        }

        public static void LoadScene(string name)
        {
            Action build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Write("Error: Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Objects.Where(o => !o.kept).ToList().ForEach(Remove);
            timers.RemoveAll(t => t.owner.destroyed);
            Application.loadedLevelName = name;
            Write("Loaded scene " + name);
            build();
        }

        static void Frame()
        {
            List<MonoBehaviour> behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
            {
                b.started = true;
                Message(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started && b.gameObject.activeSelf))
                Message(b, "Update");
            foreach (Timer t in timers.Where(t => t.due <= Time.time + 0.001f).ToList())
            {
                timers.Remove(t);
                if (t.routine != null)
                {
                    Resume(t);
                    continue;
                }
                Call(() => t.method.Invoke(t.owner, null));
                if (t.rate > 0)
                {
                    t.due += t.rate;
                    timers.Add(t);
                }
            }
            destroys.ForEach(Remove);
            destroys.Clear();
            timers.RemoveAll(t => t.owner.destroyed);
            if (level != null)
            {
                string name = level;
                level = null;
                LoadScene(name);
            }
            Time.time = ++frame / 30f;
        }

        internal static void Resume(Timer t)
        {
            bool running = false;
            Call(() => running = t.routine.MoveNext());
            if (!running)
                return;
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.due = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
            timers.Add(t);
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            Objects.Remove(gameObject);
            gameObject.components.ForEach(c => c.destroyed = true);
        }

        static void Message(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                Call(() => method.Invoke(behaviour, null));
        }

        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException)
                    e = e.InnerException;
                Write(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Write(string text)
        {
            Log.Add(string.Format(CultureInfo.InvariantCulture, "{0,7:F2}  {1}", Time.time, text));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Color color = new Color { a = 1 };
    }

    public struct Color
    {
        public float a;
    }

    public class Collider : Component
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Only logs here; Unity plays the source's clip.
        /// </summary>
        public void Play()
        {
            Engine.Write("Music plays on " + name);
        }
    }

    public class Camera
    {
        public static Camera main = new Camera();

        /// <summary>
        /// Returns an empty ray, which the stub's Physics.Raycast ignores.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray();
        }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Ignores the ray and picks the first active object named as the tapped one that has a
        /// Collider, where Unity casts the ray against collider shapes.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            hit.collider = Engine.Objects.Where(o => o.activeSelf && o.name == Engine.tapped).Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null);
            return hit.collider != null;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Engine.tapped != null;
        }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 1/30 s; in Unity it is the measured length of the last frame.
        /// </summary>
        public const float deltaTime = 1f / 30;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Write("" + message);
        }
    }

    /// <summary>
    /// Keeps its values in a file in the working directory: Save writes them, and the first use in a
    /// run reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Values reach the file only here; Unity also writes them when the application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
        }
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            Engine.level = name;
        }

        public static void OpenURL(string url)
        {
            Engine.Write("Open URL " + url);
        }

        /// <summary>
        /// Logs and stops the frame loop; Unity closes the player and ignores the call in the
        /// editor.
        /// </summary>
        public static void Quit()
        {
            Engine.Write("Application quits");
            Engine.quit = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class Social
    {
        public static void ShowAchievementsUI()
        {
            Engine.Write("Social: achievements UI shown");
        }

        public static void ShowLeaderboardUI()
        {
            Engine.Write("Social: leaderboard UI shown");
        }
    }

    /// <summary>
    /// Android's Java bridge, standing for the device: calls are recorded, and a call that returns
    /// nothing (such as startActivity) is logged with its arguments.
    /// </summary>
    public class AndroidJavaObject
    {
        string className;
        List<string> calls = new List<string>();

        /// <summary>
        /// The arguments are ignored here; Unity passes them to the Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            string field = className + "." + fieldName;
            return (T)(typeof(T) == typeof(string) ? (object)field : new AndroidJavaObject(field));
        }

        /// <summary>
        /// Returns this object for any T, where Unity returns the Java method's result; a value
        /// type such as int throws InvalidCastException here.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<AndroidJavaObject>(methodName, args);
            Engine.Write(className + "." + calls.Last());
        }

        public override string ToString()
        {
            return className + " " + string.Join(" ", calls);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
