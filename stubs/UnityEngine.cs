// Stand-in for the Unity engine: only what the GamePlay scene's scripts call and what the example
// needs to do the engine's part. It has no physics, rendering, sound, hierarchy or frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False when null or destroyed, as the scripts' "if (!_instance)" expects.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        // Sends OnEnable or OnDisable to its scripts when the state changes.
        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            SendMessage(value ? "OnEnable" : "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Calls the named method, private ones too, on each of its scripts that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                component.Receive(methodName, value);
        }

        internal void Destroy()
        {
            destroyed = true;
            foreach (var component in components)
                component.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal void Receive(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        // Calls the named method on this script once game time has moved on by that much.
        public void Invoke(string methodName, float time) => Time.pending.Add((Time.time + time, this, methodName));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public record struct Vector3(float x, float y, float z);

    public struct Quaternion { }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new Color(0, 0, 0, 1);
    }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class Camera : Behaviour { }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        // The state last played.
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    // The engine's log goes to standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void Save() { }
        public static void DeleteAll() => ints.Clear();
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; private set; }
        internal static readonly List<(float due, MonoBehaviour script, string method)> pending = new List<(float, MonoBehaviour, string)>();

        // Moves game time on, scaled by timeScale, and runs the Invokes that fall due. Only the host calls it.
        public static void Advance(float seconds)
        {
            time += seconds * timeScale;
            foreach (var call in pending.Where(c => c.due <= time).OrderBy(c => c.due).ToList())
            {
                if (pending.Remove(call))
                    call.script.Receive(call.method, null);
            }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Application
    {
        // The address last asked for; no browser is opened.
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The objects of the open scene.
        internal static readonly List<GameObject> objects = new List<GameObject>();

        // The scene the last load asked for, a name or a build index, for the host to build.
        public static object sceneToLoad;

        public static void LoadScene(string sceneName) => Close(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Close(sceneBuildIndex);

        // Disables and destroys every object of the open scene and drops its pending Invokes.
        static void Close(object scene)
        {
            foreach (var o in objects)
                o.SetActive(false);
            foreach (var o in objects)
                o.Destroy();
            objects.Clear();
            Time.pending.Clear();
            sceneToLoad = scene;
        }
    }
}
