// Stand-in for Unity's player loop: the host side that Unity itself plays in the game. It runs the
// frames in Unity's order, takes the input for each frame, and keeps what was played, loaded,
// quit and broadcast for the host (the example and the tests) to read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly HashSet<int> clicks = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<(AudioClip clip, Vector3 position)> played = new List<(AudioClip, Vector3)>();
        internal static readonly List<int> loaded = new List<int>();
        internal static readonly List<string> messages = new List<string>();
        internal static bool quit;
        internal static double clock;
        internal static long frame;

        public static IReadOnlyList<(AudioClip clip, Vector3 position)> Played => played;
        public static IReadOnlyList<int> Loaded => loaded;
        public static IReadOnlyList<string> Messages => messages;
        public static bool Quit => quit;

        /// <summary>Empties the world and what was recorded, for a fresh run.</summary>
        public static void Reset()
        {
            objects.Clear(); kept.Clear(); destroyQueue.Clear(); held.Clear(); down.Clear(); clicks.Clear();
            axes.Clear(); played.Clear(); loaded.Clear(); messages.Clear();
            quit = false; clock = 0; frame = 0;
            Time.timeScale = 1f;
            RenderSettings.fogDensity = 0f;
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void Press(KeyCode key) => down.Add(key);
        public static void Hold(KeyCode key, bool isHeld = true)
        {
            if (isHeld) held.Add(key); else held.Remove(key);
        }
        /// <summary>The mouse button (0 left, 1 right) goes down in the next frame.</summary>
        public static void Click(int button) => clicks.Add(button);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>Takes the object out of the scene: a prefab asset that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            objects.Remove(asset);
            return asset;
        }

        /// <summary>One frame of dt seconds: Start, Update, physics and agents, coroutines,
        /// LateUpdate, then destroys. Keys and clicks that went down last only this frame.</summary>
        public static void Step(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var b in Live())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Live().Where(b => b.started)) if (Runs(b)) Call(b, "Update");
            foreach (var o in objects.Where(o => o.active && !o.destroyed).ToList())
            {
                var body = o.GetComponent<Rigidbody>();
                if (body != null)
                {
                    bool freeY = (body.constraints & RigidbodyConstraints.FreezePositionY) == 0;
                    if (body.useGravity && freeY) body.velocity += new Vector3(0, -9.81f * Time.deltaTime, 0);
                    var move = body.velocity * Time.deltaTime;
                    o.transform.position += new Vector3(move.x, freeY ? move.y : 0, move.z);
                }
                var agent = o.GetComponent<NavMeshAgent>();
                if (agent != null && agent.enabled) Steer(agent);
            }
            foreach (var b in Live())
                foreach (var r in b.routines.ToList())
                    if (b.routines.Contains(r) && b.gameObject.active && clock >= r.wakeAt - 1e-4 && frame >= r.wakeFrame)
                        b.Advance(r);
            foreach (var b in Live()) if (b.started && Runs(b)) Call(b, "LateUpdate");
            foreach (var o in destroyQueue.ToList()) End(o);
            destroyQueue.Clear();
            down.Clear();
            clicks.Clear();
        }

        /// <summary>Runs frames of dt until the given seconds of frame time have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = 0, n = (int)Math.Round(seconds / dt); i < n; i++) Step(dt);
        }

        static void Steer(NavMeshAgent agent)
        {
            var t = agent.transform;
            var to = agent.destination - t.position;
            float left = Vector3.Magnitude(to), step = agent.speed * Time.deltaTime;
            if (left <= agent.stoppingDistance || left < 1e-5f || step <= 0)
            {
                agent.velocity = new Vector3();
                return;
            }
            var move = left <= step ? to : to * (step / left);
            t.position += move;
            agent.velocity = move / Time.deltaTime;
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.active && !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour b) => b.gameObject.active && !b.gameObject.destroyed && !b.destroyed && b.enabled;

        static void Call(MonoBehaviour b, string name)
        {
            var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Invoke(b, m, null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static void End(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)o;
            g.SetActive(false);
            foreach (var k in g.components) k.destroyed = true;
            objects.Remove(g);
            kept.Remove(g);
        }
    }
}
