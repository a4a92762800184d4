// Stand-in for Unity (UnityEngine): Unity is a whole engine and is not rebuilt. This holds only the
// objects, components and statics that the scripts in src/ call, doing the work they rely on;
// rendering, sound output, collision detection, navigation meshes and animation clips are not here.
// The host's part (frames, input, what was played and loaded) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; } = "";

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>Clones the GameObject with copies of its components; references that pointed
        /// at the original's own parts point at the clone's.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.active = original.active;
            var map = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // Copy is a shallow MemberwiseClone, so arrays, lists and other referenced objects
                // stay shared with the original. Unity instead gives the clone its own copies of
                // serialized arrays and lists.
                var k = (Component)c.Copy();
                k.gameObject = clone;
                if (k is MonoBehaviour b)
                {
                    b.started = false;
                    b.routines = new List<MonoBehaviour.Routine>();
                }
                clone.components.Add(k);
                map[c] = k;
            }
            foreach (var k in clone.components)
                for (var t = k.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is object v && map.TryGetValue(v, out var to))
                            f.SetValue(k, to);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null)) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) =>
            Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public GameObject gameObject => this;

        /// <summary>Deactivating stops the coroutines of the object's behaviours.</summary>
        public void SetActive(bool value)
        {
            if (!value)
                foreach (var b in components.OfType<MonoBehaviour>())
                    b.routines.Clear();
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.active && !o.destroyed && o.name == name);

        /// <summary>Calls the method of that name, private or public, on every behaviour of the
        /// object; the host delivers the physics messages with it.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!active) return;
            // A method name that no behaviour has does nothing here. Unity, by default, requires a
            // receiver and logs an error when there is none.
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                foreach (var m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                             .Where(m => m.Name == methodName && m.GetParameters().Length <= 1))
                    Engine.Invoke(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        /// <summary>A destroyed component can no longer be used, as in Unity.</summary>
        public Transform transform => destroyed
            ? throw new NullReferenceException($"The object of type '{GetType().Name}' has been destroyed but you are still trying to access it.")
            : gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        /// <summary>Turns forward toward the point, keeping no roll.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            if (flat < 1e-6f && MathF.Abs(d.y) < 1e-6f) return;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, flat) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
        public void LookAt(Transform target) => LookAt(target.position);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal sealed class Routine
        {
            public IEnumerator steps;
            public double wakeAt;
            public long wakeFrame;
        }

        internal bool started;
        internal List<Routine> routines = new List<Routine>();

        public void StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        /// <summary>Finds the behaviour's IEnumerator method by name and runs it to its first yield.</summary>
        public void StartCoroutine(string methodName, object value)
        {
            // Runs even when the object is inactive. Unity refuses to start a coroutine on an
            // inactive object and logs an error.
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == methodName && x.ReturnType == typeof(IEnumerator));
            if (m == null)
            {
                Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
                return;
            }
            var r = new Routine { steps = (IEnumerator)Engine.Invoke(this, m, m.GetParameters().Length == 1 ? new[] { value } : null) };
            routines.Add(r);
            Advance(r);
        }

        internal void Advance(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            // Any other yielded value, a nested IEnumerator included, only waits one frame. Unity
            // runs a yielded IEnumerator as a nested coroutine and resumes only after it ends.
            if (r.steps.Current is WaitForSeconds w) r.wakeAt = Engine.clock + w.seconds;
            else r.wakeFrame = Engine.frame + 1;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Camera : Behaviour { }

    public class Collider : Behaviour { }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    /// <summary>Velocity moves the object each frame; gravity pulls unless Y is frozen.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        /// <summary>A force as Unity's default mode gives it over one 0.02 s physics step, mass 1.</summary>
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>States change only by Play; parameters are kept for the host to read.</summary>
    public class Animator : Behaviour
    {
        string state;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// layerIndex is ignored: every layer reports the one state set by Play, whereas Unity
        /// keeps a state per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Material : Object
    {
        public Color color;
    }

    /// <summary>material and materials share the same Material instances.</summary>
    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        public Material material
        {
            // Gives the shared instance itself. In Unity, reading material hands the renderer its
            // own copy.
            get => materials[0];
            set => materials[0] = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class AudioClip : Object { }

    /// <summary>What is played, with where, goes to Engine.played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Engine.played.Add((clip, transform.position));
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.played.Add((clip, position));
        /// <summary>
        /// The volume is ignored here.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => PlayClipAtPoint(clip, position);
    }

    public enum KeyCode
    {
        None, Return, Escape, Space, LeftArrow, RightArrow, Alpha1, Alpha2, Alpha3, Alpha4, Alpha8, Alpha9,
        A, D, J, K, L, O, P, Q, R, S, T, W, Y, Mouse0
    }

    /// <summary>Read from what the host set for this frame.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key) || Engine.down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetMouseButtonDown(int button) => Engine.clicks.Contains(button);
        /// <summary>
        /// An axis never set gives 0, whereas Unity throws for an axis the Input Manager does not
        /// define. There is no smoothing here, so GetAxis equals GetAxisRaw.
        /// </summary>
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class RenderSettings
    {
        public static float fogDensity { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    /// <summary>Editor drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float v;
        public float value
        {
            get => v;
            // Always clamped to 0..1, whereas Unity clamps to the slider's minValue and maxValue.
            set => v = Mathf.Clamp(value, 0f, 1f);
        }
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0f, 1f);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves straight toward its destination at its speed each frame (no mesh).</summary>
    public class NavMeshAgent : Behaviour
    {
        internal Vector3? target;
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 velocity { get; internal set; }

        public Vector3 destination
        {
            get => target ?? transform.position;
            set => target = value;
        }

        /// <summary>
        /// Straight-line distance, whereas Unity measures it along the agent's path.
        /// </summary>
        public float remainingDistance => Vector3.Distance(transform.position, destination);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Ends every object not kept by DontDestroyOnLoad; the host builds the next scene.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.loaded.Add(sceneBuildIndex);
            foreach (var o in Engine.objects.Where(o => !Engine.kept.Contains(o)))
                Object.Destroy(o);
        }
    }
}
