// A plain stand-in for the part of Unity's API (UnityEngine) that the game's scripts call, not Unity itself:
// no renderer, physics or sound. Objects, components and prefabs behave as in Unity; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        // as in Unity, a destroyed object compares equal to null
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed, bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Returns the bare name, unlike Unity, which appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        // clones the object with its children and components into the scene; references inside it point at the clones
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clones = new Dictionary<Object, Object>();
            GameObject clone = original.Clone(null, clones);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            List<MonoBehaviour> behaviours = clones.Values.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
                for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(b) is Object o && clones.TryGetValue(o, out Object to))
                            f.SetValue(b, to);
            foreach (MonoBehaviour b in behaviours)
            {
                b.state = 0;
                b.Wake();
            }
            return clone;
        }

        /// <summary>
        /// Takes only GameObjects, unlike Unity's Destroy, which also removes components; the
        /// object goes at the end of the first frame whose time reaches Time.time + t.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0f) { Engine.doomed.Add((obj, Time.time + t)); }
        public static T FindObjectOfType<T>() where T : Object { return Engine.Live<T>().FirstOrDefault(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool inScene = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        // in the scene (not part of a prefab), not destroyed, and active with all its parents
        internal bool Live { get { return !destroyed && activeSelf && (transform.parent == null ? inScene : transform.parent.gameObject.Live); } }

        /// <summary>
        /// Only sets the flag, unlike Unity, which runs Awake at once when an object is first
        /// activated; here it runs in the next Engine.Frame.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Wake();
            return component;
        }

        /// <summary>
        /// Any tag is accepted and an unknown one gives null, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.Live && o.tag == tag); }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> clones)
        {
            var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.position = transform.position;
            clone.transform.parent = parent;
            clones[this] = clone;
            clones[transform] = clone.transform;
            foreach (Component c in components.Where(c => c != transform))
            {
                // MemberwiseClone is shallow, so arrays and lists a script holds are shared with
                // the original, unlike Unity, which copies serialized fields into the clone.
                Component copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
                clones[c] = copy;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(clone.transform, clones);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found)
                    return found;
            return default;
        }
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        // children go with their parent
        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 move = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children)
                    child.position += move;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal int state;   // 0: new, 1: Awake called, 2: Start called

        // calls a message method (Awake, Start, Update...) by name, as Unity does, even when private
        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }

        internal void Wake()
        {
            if (state == 0 && gameObject.Live)
            {
                state = 1;
                Send("Awake");
            }
        }

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion { }   // rotations are carried, never computed

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f); } }
    }

    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
    }

    public enum KeyCode { A }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory and cleared by Engine.Reset, unlike Unity, which saves them on the
        /// device.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(message.ToString());
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        public static void LoadLevel(int index) { SceneManager.LoadSceneAsync(index); }
        public static void LoadLevel(string name) { LoadLevel(Engine.buildList.IndexOf(name)); }
    }

    // plain holders: they keep or log what they are given
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public struct Material { public Color color; }
    public class Renderer : Component { public Material material; }

    public class Animator : Component
    {
        /// <summary>
        /// Only logs the trigger, unlike Unity's Animator, which sets a parameter of its state
        /// machine.
        /// </summary>
        public void SetTrigger(string name) { Debug.Log(gameObject.name + " animator: " + name); }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Logs the clip's name instead of playing it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { Debug.Log(gameObject.name + " plays " + clip.name); }
    }

    // Android is a device: the activity only logs the method called on it
    public class AndroidJavaObject
    {
        /// <summary>
        /// Ignores the field name and returns a new activity that only logs calls.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }
        public void Call(string methodName, params object[] args) { Debug.Log("Android activity: " + methodName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
