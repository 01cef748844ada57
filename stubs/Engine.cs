// Stand-in for the Unity player itself, so that the scripts of src/ run here: scenes built by code
// and loaded by name, a frame loop with held keys, 2D boxes and triggers, and a renderer that prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1 / 60f;
        public static string scene;
        public static bool quit;
        internal static string sceneToLoad;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Dictionary<GameObject, Vector3> lastPositions = new Dictionary<GameObject, Vector3>();
        static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        // The last scene's objects are gone; the new ones start before their first frame.
        public static void Load(string sceneName)
        {
            objects.Clear();
            lastPositions.Clear();
            touching.Clear();
            sceneToLoad = null;
            scene = sceneName;
            builders[sceneName]();
            StartScripts();
        }

        public static void Frame(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            StartScripts();
            Physics();
            // Only Start, Update, LateUpdate and the two trigger messages are ever called here;
            // Unity would also call Awake, OnEnable and FixedUpdate, which scripts never receive
            // in this stub.
            foreach (MonoBehaviour script in Enabled<MonoBehaviour>())
                Call(script, "Update");
            foreach (MonoBehaviour script in Enabled<MonoBehaviour>())
                Call(script, "LateUpdate");
            foreach (AudioSource source in objects.SelectMany(o => o.GetComponents<AudioSource>()))
                source.framesLeft = Math.Max(0, source.framesLeft - 1);
            if (sceneToLoad != null)
                Load(sceneToLoad);
        }

        static void StartScripts()
        {
            foreach (MonoBehaviour script in Enabled<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        // The enabled components of a kind on active objects.
        static List<T> Enabled<T>() where T : Behaviour
        {
            return objects.Where(o => o.active).SelectMany(o => o.GetComponents<T>()).Where(c => c.enabled).ToList();
        }

        static void Call(Component script, string method, params object[] arguments)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            script.GetType().GetMethod(method, flags)?.Invoke(script, arguments);
        }

        // A body that moved into a solid box is put back; triggers hear of overlaps that begin or end.
        static void Physics()
        {
            List<Collider2D> colliders = Enabled<Collider2D>();
            List<Collider2D> bodies = colliders.Where(c => c.GetComponent<Rigidbody2D>() != null).ToList();
            foreach (Collider2D body in bodies)
            {
                Transform transform = body.transform;
                if (lastPositions.TryGetValue(body.gameObject, out Vector3 last) && !last.Equals(transform.position)
                    && colliders.Any(c => !c.isTrigger && c.gameObject != body.gameObject && Overlap(c, body)))
                    transform.position = last;
                lastPositions[body.gameObject] = transform.position;
            }
            List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
            foreach (Collider2D trigger in colliders.Where(c => c.isTrigger))
                now.AddRange(bodies.Where(b => b.gameObject != trigger.gameObject && Overlap(trigger, b)).Select(b => (trigger, b)));
            // Enter and exit are sent only when an overlap begins or ends; Unity also sends
            // OnTriggerStay2D on every frame of an overlap, which this stub never does.
            foreach ((Collider2D trigger, Collider2D body) in now.Except(touching))
                Send("OnTriggerEnter2D", trigger, body);
            foreach ((Collider2D trigger, Collider2D body) in touching.Except(now))
                Send("OnTriggerExit2D", trigger, body);
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        static void Send(string method, Collider2D trigger, Collider2D body)
        {
            foreach (MonoBehaviour script in trigger.gameObject.GetComponents<MonoBehaviour>())
                Call(script, method, body);
            foreach (MonoBehaviour script in body.gameObject.GetComponents<MonoBehaviour>())
                Call(script, method, trigger);
        }

        // The scene as a player sees it: each active object that shows a sprite or a text.
        public static string Render()
        {
            StringBuilder screen = new StringBuilder("scene " + scene + ", timeScale " + Time.timeScale.ToString("0.00", CultureInfo.InvariantCulture));
            GameObject camera = GameObject.Find("Main Camera");
            if (camera != null)
                screen.Append(", camera " + Numbers(camera.transform.position.x, camera.transform.position.y, camera.transform.position.z));
            screen.AppendLine();
            foreach (GameObject o in objects.Where(o => o.active))
            {
                Sprite sprite = o.GetComponent<SpriteRenderer>()?.sprite;
                TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
                if (sprite == null && (text == null || !text.enabled))
                    continue;
                screen.Append(o.name + " " + Numbers(o.transform.position.x, o.transform.position.y));
                if (sprite != null)
                    screen.Append(" sprite " + sprite.name);
                if (text != null && text.enabled)
                    screen.Append(" text \"" + text.text + "\"");
                foreach (Animator animator in o.GetComponents<Animator>())
                    screen.Append(string.Concat(animator.flags.Where(f => f.Value).Select(f => " " + f.Key)));
                screen.AppendLine();
            }
            return screen.ToString();
        }

        static string Numbers(params float[] values)
        {
            return "(" + string.Join(", ", values.Select(v => v.ToString("0.00", CultureInfo.InvariantCulture))) + ")";
        }
    }
}
