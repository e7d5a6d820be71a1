// Stand-in for the Unity engine: the host's part (the frame loop, contacts, scenes, serialized
// fields) and Time, Input, Cursor and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static float Step = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        // The name of the scene loaded last, and whether Application.Quit was called.
        public static string Scene { get; private set; }
        public static bool Quit { get; internal set; }

        public static GameObject Prefab(string name) => new GameObject(name, true);

        public static void Register(string scene, Action build) => scenes[scene] = build;

        // Sets a private [SerializeField] field, as a scene would.
        public static void Set(Component target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        public static void Run(float seconds)
        {
            for (int i = (int)MathF.Round(seconds / Step); i > 0 && !Quit; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            // deltaTime here is always the fixed step times timeScale, and FixedUpdate runs
            // exactly once per frame; in Unity, deltaTime follows the real frame time and
            // FixedUpdate may run zero or several times per frame.
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                if (Send(b, "Start") is IEnumerator steps) Advance(new Routine { owner = b, steps = steps });
            }
            Each(behaviours, "FixedUpdate");
            foreach (GameObject g in Active())
                if (g.GetComponent<Rigidbody>() is Rigidbody body) g.transform.position += body.velocity * Time.deltaTime;
            Each(behaviours, "Update");
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.InScene) routines.Remove(r);
                else if (Live(r.owner) && r.frame < frame && Time.time >= r.resumeAt) Advance(r);
            Sweep();
            Input.EndFrame();
        }

        // Two objects touch, go on touching or part: both get the message about the other.
        public static void Touch(GameObject a, GameObject b) => Contact(a, b, "OnCollisionEnter");
        public static void Stay(GameObject a, GameObject b) => Contact(a, b, "OnCollisionStay");
        public static void Part(GameObject a, GameObject b) => Contact(a, b, "OnCollisionExit");

        // Empties the scene and puts time, input, cursor and scenes back as at launch.
        public static void Reset()
        {
            Load(null);
            scenes.Clear();
            Scene = null;
            Quit = false;
            Time.timeScale = 1;
            Time.time = 0;
            Cursor.visible = true;
            Input.Clear();
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeSelf).ToList();

        internal static object Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
                messages[(b.GetType(), message)] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Removes the objects of the scene and builds the one registered under the name, if any.
        internal static void Load(string scene)
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Scene = scene;
            if (scene != null && scenes.TryGetValue(scene, out Action build)) build();
        }

        static bool Live(MonoBehaviour b) => b.gameObject.activeSelf && b.gameObject.InScene;

        static void Each(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Send(b, message);
        }

        static void Contact(GameObject a, GameObject b, string message)
        {
            foreach (var (to, other) in new[] { (a, b), (b, a) })
                if (to.activeSelf && to.InScene)
                    foreach (MonoBehaviour m in to.components.OfType<MonoBehaviour>().ToList()) Send(m, message, new Collision(other));
            Sweep();
        }

        static void Advance(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            if (!routines.Contains(r)) routines.Add(r);
            r.frame = frame;
            r.resumeAt = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
        }

        static void Sweep()
        {
            foreach (GameObject g in doomed)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            doomed.Clear();
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float resumeAt;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        // The step times timeScale, so 0 while time is stopped; time adds it up.
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Space,
        Escape,
        LeftShift,
    }

    // Set by the host: keys, mouse buttons, axes and the mouse position.
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>(), pressed = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only this enum's names parse, ignoring case, and an unknown name gives false; Unity
        /// takes key names such as "left shift" and throws on an unknown one.
        /// </summary>
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && keys.Contains(key);
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        // True only in the frame the button went down.
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
        /// <summary>
        /// Both give the value that was set; Unity smooths GetAxis and leaves only GetAxisRaw
        /// unsmoothed.
        /// </summary>
        public static float GetAxisRaw(string name) => GetAxis(name);

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetMouseButton(int button, bool held)
        {
            if (held && buttons.Add(button)) pressed.Add(button);
            if (!held) buttons.Remove(button);
        }

        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void EndFrame() => pressed.Clear();

        internal static void Clear()
        {
            keys.Clear();
            buttons.Clear();
            pressed.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        // Ends the host's loop.
        public static void Quit() => Host.Quit = true;
    }
}
