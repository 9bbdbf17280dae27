// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement, TMPro and
// the standard assets' TimedObjectDestructor): only the members the game's scripts and the example
// call, with enough behaviour that the scripts really run: frames, Invoke, coroutines, scene loads
// and PlayerPrefs. No rendering, physics, sound or animation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // A destroyed object equals null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        /// <summary>
        /// Unlike Unity, the rotation argument is ignored here; only the position is set on the
        /// copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            return copy;
        }

        public static T FindObjectOfType<T>() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here. Unity also calls Awake on components the first time an
        /// object becomes active, and OnEnable each time, so components added to an inactive object
        /// here never get Awake.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                Engine.Call(component, "Awake");
            }
            return component;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                copy.Add(component.Copy());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.Attach(copy.transform);
            }
            return copy;
        }

        internal void Destroy()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    // Positions and angles add up along the parents, scales multiply; rotation is not applied.
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keep = position;
                Attach(value);
                position = keep;
            }
        }

        internal void Attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
            set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, null, Time.time + time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Later(this, methodName, null, Time.time + time, repeatRate);

        /// <summary>
        /// Runs the routine to its first yield at once, as Unity does, but returns nothing, where
        /// Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public string playing;

        public void Play(string stateName) => playing = stateName;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color green => new Color(0, 1, 0, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color clear => new Color(0, 0, 0, 0);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values live only in memory until Engine.Reset clears them, unlike Unity, which saves
        /// PlayerPrefs to disk; only int values exist here.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    // Set by the example for the frame it runs.
    public static class Input
    {
        public static int touchCount;
        public static HashSet<string> buttonsHeld = new HashSet<string>();

        public static bool GetButton(string buttonName) => buttonsHeld.Contains(buttonName);
    }

    public static class Time
    {
        public static float time;
        public static float smoothDeltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
    }

    /// <summary>
    /// The engine's loop, which the example drives: Frame runs one frame, Load makes a scene active.
    /// </summary>
    public static class Engine
    {
        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due, repeat;
        }

        static readonly List<Pending> pending = new List<Pending>();
        internal static string sceneToLoad;
        public static string activeScene;
        static Action<string> makeScene;

        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

        internal static void Later(MonoBehaviour owner, string method, IEnumerator routine, float due, float repeat) =>
            pending.Add(new Pending { owner = owner, method = method, routine = routine, due = due, repeat = repeat });

        // Runs a coroutine up to its next yield: WaitForSeconds resumes it that much later, anything else next frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Later(owner, null, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), 0);
            }
        }

        /// <summary>Clears every object, pending call and PlayerPrefs, as a fresh start of the game does.</summary>
        public static void Reset(Action<string> sceneMaker)
        {
            GameObject.all.ToList().ForEach(g => g.Destroy());
            pending.Clear();
            PlayerPrefs.ints.Clear();
            Time.time = 0;
            sceneToLoad = null;
            makeScene = sceneMaker;
        }

        public static void Frame(float deltaTime)
        {
            Time.time += deltaTime;
            Time.smoothDeltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
                    Call(behaviour, "Update");
                }
            }
            // A pending call or coroutine is dropped only when its owner is destroyed; Unity also
            // stops a behaviour's coroutines when its game object is deactivated.
            foreach (Pending due in pending.Where(p => p.due <= Time.time).ToList())
            {
                pending.Remove(due);
                if (due.owner.destroyed)
                {
                    continue;
                }
                if (due.routine != null)
                {
                    Resume(due.owner, due.routine);
                    continue;
                }
                if (due.repeat > 0)
                {
                    due.due += due.repeat;
                    pending.Add(due);
                }
                Call(due.owner, due.method);
            }
            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then has the example make the scene.</summary>
        public static void Load(string sceneName)
        {
            sceneToLoad = null;
            // Destroyed objects get no OnDestroy call here, unlike Unity.
            GameObject.all.Where(g => !Root(g).kept).ToList().ForEach(g => g.Destroy());
            activeScene = sceneName;
            makeScene(sceneName);
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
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
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
        public UnityEngine.Color color = UnityEngine.Color.white;

        public void SetText(string sourceText) => text = sourceText;
    }
}

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : UnityEngine.MonoBehaviour { }
}
