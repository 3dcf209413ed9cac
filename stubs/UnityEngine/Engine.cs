// Stand-in for Unity's engine: the player loop, time, input, settings and scenes.
// The host starts it with a scene builder and calls Step once a frame; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        const double epsilon = 1e-6;
        internal static string sceneName, pendingScene;
        internal static double clock;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Action<string> builder;

        // A new run of the program: the host's builder makes each scene that is loaded
        public static void Start(Action<string> sceneBuilder, string firstScene)
        {
            builder = sceneBuilder;
            clock = 0;
            Time.timeScale = 1;
            Input.Reset();
            Application.hasQuit = false;
            AudioListener.volume = 1;
            LoadScene(firstScene);
        }

        public static void Step()
        {
            // Every frame lasts exactly one fixed step times timeScale, where Unity's deltaTime
            // follows the real frame time.
            Time.deltaTime = step * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                // Only Start, Update, OnTriggerEnter2D and Invoke'd or coroutine calls are ever
                // sent; Unity's Awake, OnEnable, FixedUpdate and LateUpdate never run here.
                if (!b.started && b.Runs)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Physics();
            foreach (MonoBehaviour b in behaviours.Where(b => b.started && b.Runs).ToArray())
            {
                if (b.Runs) Call(b, "Update");
            }
            foreach (var i in invokes.Where(i => i.due <= clock + epsilon).ToArray())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            foreach (var r in routines.Where(r => r.due <= clock + epsilon).ToArray())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            foreach (var d in destroys.Where(d => d.due <= clock + epsilon).ToArray())
            {
                destroys.Remove(d);
                Kill(d.target);
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            if (pendingScene != null) LoadScene(pendingScene);
            Input.EndFrame();
        }

        static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            pendingScene = null;
            sceneName = name;
            builder(name);
        }

        // Bodies move by their velocity under gravity; boxes that begin to overlap call OnTriggerEnter2D
        static void Physics()
        {
            float dt = Time.deltaTime;
            List<GameObject> live = objects.Where(g => g.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity = body.velocity + new Vector2(0, -9.81f * body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            List<Collider2D> boxes = live.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // Boxes compare their unscaled, unrotated sizes about the world position, and
                    // only entering is reported; Unity's BoxCollider2D follows scale and rotation
                    // and also sends OnTriggerStay2D and OnTriggerExit2D.
                    if (Math.Abs(d.x) * 2 >= a.size.x + b.size.x || Math.Abs(d.y) * 2 >= a.size.y + b.size.y) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) Call(m, "OnTriggerEnter2D", b);
                    foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) Call(m, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException); // Unity logs a script's exception and goes on
            }
        }

        internal static void Later(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, clock + time));
        internal static void Destroy(Object target, float time) => destroys.Add((target, clock + time));

        // Runs a coroutine to its next yield
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            // Any yielded value other than WaitForSeconds just waits until the next Step, so a
            // yielded IEnumerator is not run as a nested coroutine as it is in Unity.
            if (routine.MoveNext()) routines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static void Kill(Object target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform) Kill(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (Component c in g.components) c.destroyed = true;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
    }

    public enum KeyCode { Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, M, N, Q, Y }

    // Keys come from the host: Press and Release, between frames
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }
        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }
        internal static void Reset()
        {
            held.Clear();
            EndFrame();
        }
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) =>
            GetKeyDown(name == "left" ? KeyCode.LeftArrow : name == "right" ? KeyCode.RightArrow : Enum.Parse<KeyCode>(name, true));
        /// <summary>
        /// Any button name other than "Submit" reads Escape, where Unity throws for a button that
        /// is not set up.
        /// </summary>
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName == "Submit" ? KeyCode.Return : KeyCode.Escape);
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; } // the host ends its loop
        public static void Quit() => hasQuit = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size, unlike Unity, which reports the real window or screen.
        /// </summary>
        public static int width => 1400;
        public static int height => 1000;
    }

    // Kept in a small file of key=value lines
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> prefs;

        public static string path
        {
            get => file;
            set
            {
                file = value;
                prefs = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            }
        }
        static PlayerPrefs() => path = "PlayerPrefs.txt";

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
            // The whole file is rewritten on every SetInt, where Unity keeps changes in memory
            // until Save or quit.
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName; // at the end of the frame
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
