// A plain stand-in for the Unity engine, not Unity: only the members that the game's scripts in src/ and the
// host in example/ call, each doing the plain thing that its name says. No drawing, sound or real physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public enum KeyCode { UpArrow, DownArrow, W, S, Alpha0, Alpha1, Alpha2 }

    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class Object
    {
        public string name;

        /// <summary>A copy of the GameObject, with its tag and copies of its components, put into the running
        /// scene at the position and sent Awake.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.SendMessage("Awake");
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        /// <summary>A prefab is kept out of the running scene; other objects go into it.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (var required in type.GetCustomAttributes<RequireComponent>())
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name, public or private, on each component of an active object in
        /// the scene; without the value where the method takes none.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf || !Engine.objects.Contains(this)) return;
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 by) => position = new Vector3(position.x + by.x, position.y + by.y, position.z + by.z);
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x * Engine.step, velocity.y + force.y * Engine.step);
    }

    /// <summary>A box of a size centred on its transform.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) * 2 < size.x + other.size.x &&
            Math.Abs(transform.position.y - other.transform.position.y) * 2 < size.y + other.size.y;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Texture : Object { }

    public class MovieTexture : Texture
    {
        public AudioClip audioClip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class Application
    {
        /// <summary>Loads the scene at the end of the frame; a name not in the build list is an error.</summary>
        public static void LoadLevel(string name)
        {
            if (Array.IndexOf(Engine.buildList, name) < 0)
                Console.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            else Engine.pending = name;
        }

        public static void Quit() => Engine.quit = true;
    }

    public static class Input
    {
        internal static KeyCode[] held = { }, before = { };
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool anyKeyDown => held.Any(GetKeyDown);
    }

    /// <summary>The engine's part that runs the scripts, for the host: the build list, the running scene's
    /// objects, scene loads and the frame loop.</summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static string[] buildList = { };
        /// <summary>The host builds the named scene's objects.</summary>
        public static Action<string> build;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static string pending;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Load(string name)
        {
            objects.Clear();
            touching.Clear();
            pending = null;
            scene = name;
            build(name);
            Send("Awake");
            Send("OnLevelWasLoaded", Array.IndexOf(buildList, name));
        }

        /// <summary>One frame with these keys held: Start where it is due, FixedUpdate, one physics step,
        /// Update, then the scene load asked for.</summary>
        public static void Frame(KeyCode[] keys)
        {
            Input.before = Input.held;
            Input.held = keys;
            foreach (var gameObject in objects.ToArray())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (gameObject.activeSelf && !behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
            Send("FixedUpdate");
            Physics();
            Send("Update");
            if (pending != null) Load(pending);
        }

        static void Physics()
        {
            foreach (var body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * step);
                body.transform.Translate(new Vector3(body.velocity.x * step, body.velocity.y * step));
            }
            var colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (!a.gameObject.activeSelf || !b.gameObject.activeSelf || !a.Overlaps(b)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                }
        }

        static void Send(string method, object value = null)
        {
            foreach (var gameObject in objects.ToArray()) gameObject.SendMessage(method, value);
        }

        internal static void Call(Component component, string method, object value = null)
        {
            var found = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            found?.Invoke(component, found.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only what LevelManager's using needs: nothing of it is called.</summary>
    public static class SceneManager { }
}
