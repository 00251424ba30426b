// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves. It holds only the
// members that the game's scripts and the example call, and does their work plainly: one frame runs
// Start and Update, trigger entries, animators, the end-of-frame destroys and scene loads. Host holds
// what Unity keeps to itself: the scene's objects, the scene builders and the frame; the host sets
// Input's fields for the frame to come.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            // The delay is counted in frames of the fixed 0.02 s step, so Destroy(obj, 1) falls 50
            // frames later, and removal waits for the end of that frame; Unity measures the delay
            // in seconds of real frame time.
            Host.destroys.Add(Tuple.Create(obj, Host.frame + (int)Math.Round(t / Time.deltaTime)));
        }

        // Copies the object's components, not its children.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, while Unity applies it to the copy.
            GameObject g = (GameObject)original, c = new GameObject(g.name + "(Clone)") { tag = g.tag };
            c.SetActive(g.activeSelf);
            c.transform.position = position;
            foreach (Component k in g.components)
            {
                Component m = (Component)k.MemberwiseClone();
                m.gameObject = c;
                c.components.Add(m);
            }
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Send(string message, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, args);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only the flag changes, and no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
    }

    // A child's position follows its parent's; rotation and scale are left out.
    public class Transform : Component
    {
        Vector3 local, euler;
        Transform up;

        public Transform parent
        {
            get { return up; }
            set { Vector3 p = position; up = value; position = p; }
        }

        public Vector3 position
        {
            get { return up == null ? local : up.position + local; }
            set { local = up == null ? value : value - up.position; }
        }

        public Vector3 localEulerAngles
        {
            get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
            set { euler = value; }
        }

        static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }

        public Transform FindChild(string name)
        {
            GameObject c = Host.objects.FirstOrDefault(o => o.transform.up == this && o.name == name);
            return c == null ? null : c.transform;
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            euler = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        // As in Unity, equal when less than 0.00001 apart.
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            if (m <= maxDistanceDelta) return target;
            float f = maxDistanceDelta / m;
            return current + new Vector3(d.x * f, d.y * f, d.z * f);
        }

        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
    }

    public struct Quaternion { public static Quaternion identity; }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public override string ToString() { return string.Format("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a); }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; public Color color = Color.white; }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since clips have no length here; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener { public static float volume = 1; }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int v; ints.TryGetValue(key, out v); return v; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        // Set by the host for the next frame; Host.Frame clears the key and the buttons after it.
        public static KeyCode key;
        public static bool buttonDown, buttonUp;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode k) { return k == key; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
    }

    /// <summary>
    /// The step is fixed, so 50 frames make one second; Unity's deltaTime varies from frame to
    /// frame.
    /// </summary>
    public static class Time { public static readonly float deltaTime = 0.02f; }

    public static class Random
    {
        static readonly System.Random r = new System.Random();
        public static int Range(int min, int max) { return r.Next(min, max); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Host.next = name; }
        // There is no browser here: the address goes to standard output.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    // Cameras look along +z: a screen point (x, y) is the camera's position moved by x and y.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Cameras are picked by tag and active object alone; Unity also skips a disabled
            // Camera component.
            get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = transform.position + new Vector3(p.x, p.y, 0) }; }
    }

    // Every ray here runs along +z from its origin.
    public struct Ray { public Vector3 origin; }
    public struct RaycastHit { public Collider collider; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float near = float.MaxValue;
            foreach (GameObject o in Host.objects)
            {
                // Only the first BoxCollider of each object is tested, and other collider types
                // are never hit, unlike Unity.
                BoxCollider c = o.GetComponent<BoxCollider>();
                if (!c || !c.enabled || c.isTrigger || !o.activeInHierarchy) continue;
                Vector3 p = o.transform.position, s = c.size;
                if (Math.Abs(ray.origin.x - p.x) > s.x / 2 || Math.Abs(ray.origin.y - p.y) > s.y / 2 || p.z + s.z / 2 < ray.origin.z) continue;
                if (p.z - s.z / 2 < near) { near = p.z - s.z / 2; hit.collider = c; }
            }
            return hit.collider != null;
        }
    }

    public class Collider : Component { public bool enabled = true; public bool isTrigger; }
    public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        internal readonly HashSet<Collider> inside = new HashSet<Collider>();
    }

    // The states of a loop, each a tag and a length in frames, given by whoever makes the controller.
    public class RuntimeAnimatorController : Object { public (string tag, int frames)[] states; }

    public struct AnimatorStateInfo
    {
        internal string tag;
        public bool IsTag(string t) { return t == tag; }
    }

    public class Animator : Behaviour
    {
        RuntimeAnimatorController controller;
        int state, frame;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set { controller = value; state = 0; frame = 0; }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { tag = controller.states[state].tag }; }

        internal void Play()
        {
            if (++frame < controller.states[state].frames) return;
            frame = 0;
            state = (state + 1) % controller.states.Length;
        }
    }

    // The host's handles, which Unity keeps to itself.
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static string next;
        internal static int frame;
        internal static readonly List<Tuple<Object, int>> destroys = new List<Tuple<Object, int>>();

        // Drops every object and builds the scene, or keeps the open one when there is no builder.
        public static void Load(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded because it has no builder.");
                return;
            }
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            destroys.Clear();
            scene = name;
            build();
        }

        public static void Frame()
        {
            List<GameObject> all = objects.ToList();
            foreach (MonoBehaviour m in all.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!m.enabled || !m.gameObject.activeInHierarchy) continue;
                // Each script's Start runs just before its own first Update, between other
                // scripts' Updates; Unity calls all of a frame's pending Starts before any Update.
                if (!m.started) { m.started = true; m.Send("Start"); }
                m.Send("Update");
            }
            List<BoxCollider> triggers = all.Select(t => t.GetComponent<BoxCollider>()).Where(c => c && c.isTrigger).ToList();
            foreach (GameObject o in all.Where(o => o.GetComponent<Rigidbody>() && o.activeInHierarchy))
            {
                Rigidbody r = o.GetComponent<Rigidbody>();
                foreach (BoxCollider c in triggers)
                {
                    Vector3 d = o.transform.position - c.transform.position;
                    // The test only asks whether the object's position lies in the box, and
                    // OnTriggerEnter goes only to the Rigidbody's own scripts; Unity also tells
                    // the trigger's scripts and sends OnTriggerExit on leaving.
                    if (!c.enabled || !c.gameObject.activeInHierarchy || Math.Abs(d.x) > c.size.x / 2 || Math.Abs(d.y) > c.size.y / 2 || Math.Abs(d.z) > c.size.z / 2) r.inside.Remove(c);
                    else if (r.inside.Add(c)) foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList()) m.Send("OnTriggerEnter", c);
                }
            }
            foreach (Animator a in all.Select(o => o.GetComponent<Animator>()).Where(a => a && a.enabled && a.gameObject.activeInHierarchy)) a.Play();
            foreach (Tuple<Object, int> d in destroys.Where(d => d.Item2 <= frame).ToList())
            {
                destroys.Remove(d);
                Component k = d.Item1 as Component;
                d.Item1.destroyed = true;
                if (k != null) k.gameObject.components.Remove(k);
                else foreach (GameObject g in objects.Where(g => Under(g.transform, (GameObject)d.Item1)).ToList())
                {
                    g.destroyed = true;
                    objects.Remove(g);
                }
            }
            frame++;
            Input.key = KeyCode.None;
            Input.buttonDown = Input.buttonUp = false;
            if (next == null) return;
            string n = next;
            next = null;
            Load(n);
        }

        static bool Under(Transform t, GameObject o) { return t != null && (t.gameObject == o || Under(t.parent, o)); }
    }
}
