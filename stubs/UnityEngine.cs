// Stand-in for the Unity engine, not the engine itself: only the types and members that the game's scripts
// call, and the frame loop that the host (example/) drives. What has no engine here (a sound, a drawn
// texture, a URL, quitting) is written as an event, never faked as done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: scenes by build index, one frame at a time, key presses and the events.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> events = new List<string>();
        public static bool quit;
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static readonly List<(float due, MonoBehaviour target, string method, IEnumerator routine)> waits = new List<(float, MonoBehaviour, string, IEnumerator)>();
        internal static readonly List<(float due, GameObject obj)> doomed = new List<(float, GameObject)>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static int? pending;

        public static void Event(string text) => events.Add(text);
        public static void Scene(int index, string name, Action build) => scenes[index] = (name, build);
        public static void Press(KeyCode key) => pressed.Add(key);
        internal static bool IsDown(KeyCode key) => down.Contains(key);

        public static void Load(int index)
        {
            objects.RemoveAll(o => !o.kept);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            Event("scene " + index + " " + scenes[index].name);
            scenes[index].build();
            // Before the first frame that shows the scene, as the engine does.
            Each("Start", true);
        }

        public static void Frame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            Each("Start", true);
            Each("Update");
            foreach (var w in waits.Where(w => w.due <= Time.time).ToList())
            {
                waits.Remove(w);
                if (!objects.Contains(w.target.gameObject)) continue;
                if (w.routine == null) Call(w.target, w.method); else Step(w.target, w.routine);
            }
            Each("OnGUI");
            Time.time += Time.deltaTime;
            foreach (var d in doomed.Where(d => d.due <= Time.time).ToList())
            {
                doomed.Remove(d);
                objects.Remove(d.obj);
            }
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        // Start runs once for each script that has not started; Update and OnGUI only for started ones.
        static void Each(string method, bool start = false)
        {
            foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<Behaviour>().ToList()))
            {
                if (b.enabled && b.gameObject.activeSelf && b.started != start)
                {
                    b.started = true;
                    Call(b, method);
                }
            }
        }

        static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            // Any yielded value other than WaitForSeconds, a nested routine included, resumes as a
            // wait of zero, where Unity waits for a nested routine to finish.
            if (routine.MoveNext())
                waits.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), owner, null, routine));
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject can be destroyed here: a component fails the cast, where Unity removes
        /// just that component. A destroyed object also does not compare equal to null here, as it
        /// does in Unity.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((Time.time + t, (GameObject)obj));
        /// <summary>
        /// A component fails the cast here too, where Unity accepts it.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.waits.Add((Time.time + time, this, methodName, null));
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public static void print(object message) => Engine.Event("print " + message);
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag, with no OnEnable or OnDisable called, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag that is not defined simply matches nothing here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Transform : Component
    {
        const float Deg = 180 / MathF.PI;
        public Vector3 position;
        public Quaternion rotation = new Quaternion { q = N.Quaternion.Identity };

        // Unity's order: z, then x, then y (roll, pitch, yaw).
        public Vector3 eulerAngles
        {
            // Angles come out between -180 and 180 (x between -90 and 90), where Unity gives 0 to
            // 360.
            get
            {
                var q = rotation.q;
                return new Vector3(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1)) * Deg,
                    MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y)) * Deg,
                    MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z)) * Deg);
            }
            set { rotation.q = N.Quaternion.CreateFromYawPitchRoll(value.y / Deg, value.x / Deg, value.z / Deg); }
        }

        public Vector3 TransformDirection(float x, float y, float z)
        {
            var v = N.Vector3.Transform(new N.Vector3(x, y, z), rotation.q);
            return new Vector3(v.X, v.Y, v.Z);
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

        public static float Distance(Vector3 a, Vector3 b) => new N.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

        // Turns +z to forward, with y up: a yaw, then a pitch that looks down for a positive angle.
        public static Quaternion LookRotation(Vector3 forward) => new Quaternion
        {
            q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)), 0)
        };
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 1/60 second per frame, scaled by timeScale, where Unity measures the real frame
        /// time.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.IsDown(key);
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        // Done at the end of the frame, as the engine does.
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void OpenURL(string url) => Engine.Event("open " + url);

        public static void Quit()
        {
            Engine.Event("quit");
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Keeps its keys in a small text file, a line "key=value" each, so they outlast a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";

        static Dictionary<string, int> Keys() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Keys().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var keys = Keys();
            keys[key] = value;
            File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));
            Engine.Event("PlayerPrefs " + key + " = " + value);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, minDistance = 1;
        public bool mute;

        public void Play() => Engine.Event("sound " + clip.name);
        /// <summary>
        /// volumeScale is ignored here.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Engine.Event("sound " + clip.name);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Texture : Object
    {
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// The rectangle is ignored; only the texture's name is recorded.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) => Engine.Event("draw " + image.name);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity reports the real screen.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        public string playing;

        public void Play(string animation) => playing = animation;

        public void Stop(string animation)
        {
            if (playing == animation) playing = null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 position => transform.position;
        /// <summary>
        /// Moves at once, where Unity applies the move in the physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    /// <summary>
    /// Steps straight toward its destination at its speed each frame: there is no navigation mesh here.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (destination is not Vector3 to) return;
            var left = Vector3.Distance(to, transform.position);
            if (left > 0) transform.position = transform.position + (to - transform.position) * (Math.Min(speed * Time.deltaTime, left) / left);
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;
        public static void StartActivityIndicator() => Engine.Event("activity indicator " + style);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field: Unity's Slider clamps its value between its minimum and maximum, and this
        /// one does not.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.Advertisements
{
    // Only imported by AdScript.cs; the game calls no member of it.
    public static class Advertisement
    {
    }
}
