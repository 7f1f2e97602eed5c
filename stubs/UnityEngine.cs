// A plain stand-in for the Unity engine, not Unity: only the members that the game's scripts call,
// under Unity's names. Nothing is drawn or played; Engine.Frame runs one frame as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public class Object {
    public string name;
}

public class GameObject : Object {
    /// <summary>
    /// The objects of the level that is loaded now.
    /// </summary>
    internal static List<GameObject> level = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        level.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Calls the named method, private ones too, on each script of an active object.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        if (activeSelf)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public static GameObject Find(string name)
    {
        return level.Find(o => o.activeSelf && o.name == name);
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }
}

public class Transform : Component {
}

public class Collider : Component {
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool awoken, started;
    List<Timer> timers = new List<Timer>();

    /// <summary>
    /// A method invoked every rate seconds, or a coroutine, and the seconds left before it runs.
    /// </summary>
    class Timer {
        public string method;
        public IEnumerator routine;
        public float wait, rate;
    }

    public void StartCoroutine(IEnumerator routine)
    {
        Resume(new Timer { routine = routine });
    }

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        timers.Add(new Timer { method = methodName, wait = time, rate = repeatRate });
    }

    public void CancelInvoke(string methodName)
    {
        timers.RemoveAll(t => t.method == methodName);
    }

    internal void Advance(float seconds)
    {
        foreach (Timer t in timers.ToArray())
        {
            if ((t.wait -= seconds) > 0 || !timers.Contains(t))
            {
                continue;
            }
            if (t.routine == null)
            {
                t.wait += t.rate;
                Engine.Call(this, t.method, null);
            }
            else
            {
                timers.Remove(t);
                Resume(t);
            }
        }
    }

    // Runs the coroutine to its next yield. WaitForSeconds holds it that long, anything else one frame.
    void Resume(Timer t)
    {
        if (t.routine.MoveNext())
        {
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.wait = wait == null ? 0 : wait.seconds;
            timers.Add(t);
        }
    }
}

public class Camera : Behaviour {
    public static Camera main
    {
        get
        {
            GameObject camera = GameObject.level.Find(o => o.activeSelf && o.tag == "MainCamera");
            return camera == null ? null : camera.GetComponent<Camera>();
        }
    }
}

public class AudioClip : Object {
}

public class AudioSource : Behaviour {
    public void PlayOneShot(AudioClip clip)
    {
        Console.WriteLine("[sound] " + clip.name);
    }
}

public class Animation : Behaviour {
    public void Play()
    {
        Console.WriteLine("[animation] " + gameObject.name);
    }
}

public class WaitForSeconds {
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

public class SpaceAttribute : Attribute {
    public SpaceAttribute(float height)
    {
    }
}

public static class Time {
    public static float deltaTime { get; internal set; }
}

public static class Mathf {
    public static float Floor(float f)
    {
        return (float)Math.Floor(f);
    }
}

public static class Debug {
    static string last;

    /// <summary>
    /// Like the console's Collapse, a message that repeats the one before it is not printed again.
    /// </summary>
    public static void Log(object message)
    {
        string text = message.ToString();
        if (text != last)
        {
            Console.WriteLine(text);
        }
        last = text;
    }
}

/// <summary>
/// Kept in memory for the run.
/// </summary>
public static class PlayerPrefs {
    static Dictionary<string, object> prefs = new Dictionary<string, object>();

    public static int GetInt(string key)
    {
        return prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
    }

    public static void SetInt(string key, int value)
    {
        prefs[key] = value;
    }

    public static string GetString(string key)
    {
        return prefs.TryGetValue(key, out object value) && value is string s ? s : "";
    }

    public static void SetString(string key, string value)
    {
        prefs[key] = value;
    }

    public static void DeleteAll()
    {
        prefs.Clear();
    }
}

public static class Input {
    public static bool GetKeyUp(string name)
    {
        return name == Engine.key;
    }
}

public static class Application {
    public static readonly string bundleIdentifier = "com.Company.ProductName";
    public static readonly string companyName = "DefaultCompany";
    public static readonly string productName = "New Unity Project";
    /// <summary>
    /// Lays out the named level as its scene would. The start sets it.
    /// </summary>
    public static Action<string> onLoadLevel;
    public static event Action quitting;

    public static string loadedLevelName { get; private set; }

    public static void LoadLevel(string name)
    {
        GameObject.level = new List<GameObject>();
        loadedLevelName = name;
        Console.WriteLine("[level] " + name);
        if (onLoadLevel != null)
        {
            onLoadLevel(name);
        }
    }

    public static void Quit()
    {
        Console.WriteLine("[quit]");
        if (quitting != null)
        {
            quitting();
        }
    }

    public static void OpenURL(string url)
    {
        Console.WriteLine("[url] " + url);
    }
}

/// <summary>
/// The part that Unity keeps inside the engine: one frame of the given length, with at most one key
/// released in it.
/// </summary>
public static class Engine {
    internal static string key;

    public static void Frame(float seconds, string keyUp = null)
    {
        Time.deltaTime = seconds;
        key = keyUp;
        foreach (MonoBehaviour script in Scripts())
        {
            script.Advance(seconds);
        }
        foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
        {
            script.awoken = true;
            Call(script, "Awake", null);
        }
        foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
        {
            script.started = true;
            Call(script, "Start", null);
        }
        foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started))
        {
            Call(script, "Update", null);
        }
        key = null;
    }

    // The scripts on the active objects of the level, as they are when a step of the frame begins.
    static MonoBehaviour[] Scripts()
    {
        return GameObject.level.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
    }

    internal static void Call(MonoBehaviour script, string method, object value)
    {
        MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null)
        {
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
}

namespace UnityEngine.UI
{
public class Text : Behaviour {
    public string text;
}

public class Image : MonoBehaviour {
}
}
