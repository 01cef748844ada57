// Stand-in for Unity's UnityEngine types, so that the scripts of src/ build and run here.
// Only the members that the scripts, the example and the tests call; the player loop is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        // Like a scene file, a new object belongs to the scene that is being built.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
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

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public class Sprite
    {
        public string name;

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip
    {
        public string name;
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // Sound is a printed line; the clip counts as playing for its length in unscaled frames.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        internal int framesLeft;
        public bool isPlaying { get { return framesLeft > 0; } }

        public void Play()
        {
            Console.WriteLine("play " + clip.name + " on " + gameObject.name);
            framesLeft = (int)Math.Round(clip.length / Engine.frameTime);
        }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            flags[name] = value;
        }
    }

    // A box of the given size, centred on its object.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// Unity's Collider2D has no size of its own; here every collider is a box, as a
        /// BoxCollider2D would be.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// Empty, with no gravity, velocity or mass as in Unity; its only effect is to mark its
    /// object's collider as a body for Engine.Physics.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for the process only; Unity's PlayerPrefs persist between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        static Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static string GetString(string key)
        {
            return strings.GetValueOrDefault(key, "");
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at 1/60 times timeScale, whereas Unity's deltaTime follows the real frame time.
        /// </summary>
        public static float deltaTime { get { return Engine.frameTime * timeScale; } }
    }

    public enum KeyCode { W, A, S, D, E, G, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>
        /// The value jumps straight to -1, 0 or 1, while Unity's keyboard axes ramp over frames;
        /// any name other than Horizontal reads as the vertical axis here, where Unity throws for
        /// an unknown axis.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
                return Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow);
            return Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow);
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.held.Contains(key) && !Engine.heldBefore.Contains(key);
        }

        static float Held(KeyCode key, KeyCode arrow)
        {
            return GetKey(key) || GetKey(arrow) ? 1 : 0;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}
