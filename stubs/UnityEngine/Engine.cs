// A plain stand-in for the Unity engine, which does not run here: time, input, cursor, application,
// and the two calls of the host that plays the engine's part (run a frame, empty the scene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float time { get; internal set; }

        /// <summary>
        /// A fixed 1/60 second scaled by timeScale, unlike Unity, which measures the real length of
        /// each frame.
        /// </summary>
        public static float deltaTime => 1f / 60f * timeScale;
    }

    public enum KeyCode
    {
        LeftShift,
        LeftControl,
    }

    // Answered from the names that the host holds in this frame and in the last one.
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> last = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());

        public static bool GetKeyUp(KeyCode key) => last.Contains(key.ToString()) && !held.Contains(key.ToString());

        /// <summary>
        /// Takes a button name in this stub, unlike Unity, where the string names a key.
        /// </summary>
        public static bool GetKeyDown(string name) => GetButtonDown(name);

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !last.Contains(buttonName);

        /// <summary>
        /// Returns the typed value unchanged, unlike Unity, where GetAxis smooths keyboard input
        /// and only GetAxisRaw gives it unsmoothed.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public enum CursorLockMode
    {
        None,
        Locked,
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        // The host stops when this is raised.
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        static readonly List<(IEnumerator routine, float due, int frame)> routines = new List<(IEnumerator, float, int)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;

        // Every object in the scene, in the order they joined it.
        public static IReadOnlyList<GameObject> Scene => scene;

        public static void RunFrame(IEnumerable<string> held, IDictionary<string, float> axes)
        {
            Input.last = Input.held;
            Input.held = new HashSet<string>(held);
            Input.axes = new Dictionary<string, float>(axes);
            frame++;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours())
            {
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
            foreach (var routine in routines.Where(r => r.frame < frame && r.due <= Time.time).ToList())
            {
                routines.Remove(routine);
                Resume(routine.routine);
            }
            foreach (var body in Active().Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            Triggers();
            foreach (var behaviour in Behaviours().Where(started.Contains))
            {
                Send(behaviour, "Update");
            }
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.obj);
            }
        }

        public static void Reset()
        {
            scene.Clear();
            destroys.Clear();
            routines.Clear();
            started.Clear();
            touching.Clear();
            frame = 0;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.last.Clear();
            Input.axes.Clear();
            Cursor.lockState = CursorLockMode.None;
        }

        static List<GameObject> Active() => scene.Where(o => o.activeInHierarchy).ToList();

        // Checked again at each call, as an earlier call may turn an object off.
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        static void Triggers()
        {
            var colliders = Active().SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Any overlapping pair that includes a trigger gets messages here, whereas
                    // Unity also needs a Rigidbody or CharacterController on one of the two.
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var pair in now)
            {
                Message(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)))
            {
                Message(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position - b.transform.position;
            // Boxes stay aligned with the world axes and ignore rotation and scale, unlike Unity's
            // box collider, which turns and scales with its transform.
            return Math.Abs(p.x) * 2f < a.size.x + b.size.x && Math.Abs(p.y) * 2f < a.size.y + b.size.y && Math.Abs(p.z) * 2f < a.size.z + b.size.z;
        }

        static void Message((Collider a, Collider b) pair, string name)
        {
            // Only enabled behaviours receive trigger messages here; Unity sends them to disabled
            // ones as well.
            foreach (var behaviour in pair.a.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList())
            {
                Send(behaviour, name, pair.b);
            }
            foreach (var behaviour in pair.b.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList())
            {
                Send(behaviour, name, pair.a);
            }
        }

        // Calls the behaviour's method of that name, public or not, when it has one, as the engine does.
        internal static object Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Runs a coroutine up to its next yield and schedules the rest: after WaitForSeconds, or next frame.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), frame));
            }
        }

        static void Remove(GameObject obj)
        {
            foreach (var child in obj.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            obj.transform.parent = null;
            obj.destroyed = true;
            scene.Remove(obj);
        }
    }
}
