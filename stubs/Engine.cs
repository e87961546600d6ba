// The host's part of the Unity stand-in, not Unity API: what the Unity player does around the scripts.
// It holds the scene's objects, the build list and the active scene, runs frames (Awake, Start, FixedUpdate,
// Update, coroutines, Destroy, scene loads), presses keys and delivers pointer clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Engine
{
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public float until;
    }

    public static readonly List<string> buildList = new List<string>();
    public static readonly List<string> log = new List<string>();
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static Action<string> buildScene;   // makes the objects of a scene when it becomes active, as its scene file would

    internal static int activeScene;
    internal static AsyncOperation loading;
    internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    internal static readonly List<(GameObject obj, float time)> doomed = new List<(GameObject, float)>();
    static readonly List<Routine> routines = new List<Routine>();
    static int frame;
    static float fixedTime;

    public static void Reset()
    {
        buildList.Clear();
        log.Clear();
        objects.Clear();
        keys.Clear();
        doomed.Clear();
        routines.Clear();
        PlayerPrefs.ints.Clear();
        buildScene = null;
        loading = null;
        activeScene = frame = 0;
        fixedTime = Time.time = 0f;
        Time.timeScale = 1f;
    }

    // a prefab: kept out of the scene, its scripts get no messages; Object.Instantiate brings clones in
    public static GameObject Prefab(string name) { return new GameObject(name) { inScene = false }; }

    // the key is down during the next frame
    public static void Press(KeyCode key) { keys.Add(key); }

    public static void Click(GameObject go)
    {
        foreach (EventTrigger trigger in go.components.OfType<EventTrigger>().ToList())
            trigger.OnPointerClick(new PointerEventData());
    }

    public static void Frame(float seconds)
    {
        frame++;
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (MonoBehaviour b in Live<MonoBehaviour>())
        {
            b.Wake();
            if (b.state == 1)
            {
                b.state = 2;
                b.Send("Start");
            }
        }
        for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                b.Send("FixedUpdate");
        foreach (MonoBehaviour b in Live<MonoBehaviour>())
            b.Send("Update");
        foreach (Routine r in routines.ToList())
        {
            if (!r.owner.gameObject.Live)
                routines.Remove(r);
            else if (r.frame < frame && Time.time >= r.until)
                Advance(r);
        }
        keys.Clear();
        foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
        {
            doomed.Remove(d);
            d.obj.transform.parent = null;
            Remove(d.obj);
        }
        if (loading != null && loading.allowSceneActivation)
        {
            activeScene = loading.sceneIndex;
            loading = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && o.inScene).ToList())
                Remove(o);
            Debug.Log("Scene " + buildList[activeScene] + " is active");
            buildScene?.Invoke(buildList[activeScene]);
        }
    }

    internal static List<T> Live<T>() { return objects.Where(o => o.Live).SelectMany(o => o.components).OfType<T>().ToList(); }

    // the first step runs at once, as in Unity; the next ones after a frame, or after WaitForSeconds in scaled time
    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
    {
        var r = new Routine { owner = owner, body = body };
        routines.Add(r);
        Advance(r);
    }

    static void Advance(Routine r)
    {
        if (!r.body.MoveNext())
        {
            routines.Remove(r);
            return;
        }
        r.frame = frame;
        r.until = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
    }

    static void Remove(GameObject obj)
    {
        obj.destroyed = true;
        obj.components.ForEach(c => c.destroyed = true);
        objects.Remove(obj);
        foreach (Transform child in obj.transform.children)
            Remove(child.gameObject);
    }
}
