// A stand-in for the Unity engine, which can't be had here: the objects, scripts and frame loop
// that the game's scripts use, and what the host (example/) needs to build scenes and step frames.
// No hierarchy, no rendering, no audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Object {
        public string name;

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>Live components on active objects only, not prefabs.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Clones the object and its components' field values; the clone's Awake runs at once.</summary>
        public static GameObject Instantiate(GameObject original) {
            var clone = (GameObject)original.Copy();
            clone.components = original.components.Select(c => (Component)c.Copy()).ToList();
            clone.components.ForEach(c => c.gameObject = clone);
            clone.transform = clone.GetComponent<Transform>();
            Engine.objects.Add(clone);
            Engine.Awake(clone);
            return clone;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public void Rotate(float xAngle, float yAngle, float zAngle) {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        /// <summary>A prefab is made with inScene false: only Instantiate puts copies of it in the scene.</summary>
        public GameObject(string name = "GameObject", bool inScene = true) {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Engine.objects.Add(this);
        }

        /// <summary>For the host building a scene: the engine sends Awake once the scene is built.</summary>
        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) {
            activeSelf = value;
            if (value) Engine.Awake(this);
        }
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Calls the script's own message method, private or not, when it has one.</summary>
        internal void Send(string message, params object[] args) {
            var method = GetType().GetMethod(message, Flags);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>Runs the method at once up to its first yield.</summary>
        public void StartCoroutine(string methodName) {
            Engine.Run(this, methodName, false, (IEnumerator)GetType().GetMethod(methodName, Flags).Invoke(this, null));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.Run(this, methodName, true, Repeat(methodName, time, repeatRate));
        }

        public void StopCoroutine(string methodName) => Engine.Cancel(this, methodName, false);
        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName, true);
        public bool IsInvoking(string methodName) => Engine.Running(this, methodName, true);

        IEnumerator Repeat(string methodName, float time, float repeatRate) {
            yield return new WaitForSeconds(time);
            while (true) {
                Send(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's part: the live objects, the frame loop and scene loading.</summary>
    public static class Engine {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        class Routine { public MonoBehaviour owner; public string name; public bool invoke; public IEnumerator body; public float at; }
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Starts afresh, as a new run of the program does, and loads that scene.</summary>
        public static void Open(int buildIndex) {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Screen.currentResolution = Screen.resolutions[2];
            Screen.fullScreen = true;
            Application.quitCalled = false;
            Load(buildIndex);
        }

        /// <summary>One frame: Start where due, FixedUpdate and triggers, Update, coroutines, then the frame's end.</summary>
        public static void Step() {
            foreach (var script in Scripts().Where(s => !s.started)) {
                script.started = true;
                script.Send("Start");
            }
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Time.timeScale > 0) {
                foreach (var script in Scripts()) script.Send("FixedUpdate");
                Triggers();
            }
            foreach (var script in Scripts()) script.Send("Update");
            foreach (var routine in routines.ToList()) {
                if (!objects.Contains(routine.owner.gameObject)) routines.Remove(routine);
                else if (routine.at <= Time.time && routines.Contains(routine)) Advance(routine);
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (SceneManager.pending >= 0) Load(SceneManager.pending);
            Input.keysDown.Clear();
        }

        static void Load(int buildIndex) {
            Console.WriteLine("load scene " + buildIndex);
            objects.RemoveAll(o => !o.kept);
            SceneManager.pending = -1;
            SceneManager.buildIndex = buildIndex;
            SceneManager.scenes[buildIndex]();
            foreach (var o in objects.ToList()) if (o.activeSelf) Awake(o);
        }

        static MonoBehaviour[] Scripts() => Object.FindObjectsOfType<MonoBehaviour>();

        internal static void Awake(GameObject o) {
            foreach (var script in o.components.OfType<MonoBehaviour>().Where(s => !s.awoken)) {
                script.awoken = true;
                script.Send("Awake");
            }
        }

        internal static void Run(MonoBehaviour owner, string name, bool invoke, IEnumerator body) {
            var routine = new Routine { owner = owner, name = name, invoke = invoke, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        internal static void Cancel(MonoBehaviour owner, string name, bool invoke) {
            routines.RemoveAll(r => r.owner == owner && r.name == name && r.invoke == invoke);
        }

        internal static bool Running(MonoBehaviour owner, string name, bool invoke) {
            return routines.Any(r => r.owner == owner && r.name == name && r.invoke == invoke);
        }

        static void Advance(Routine routine) {
            if (routine.body.MoveNext()) routine.at = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            else routines.Remove(routine);
        }

        /// <summary>Enter and exit messages for overlapping boxes where one side has a Rigidbody2D.</summary>
        static void Triggers() {
            var colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++) {
                for (int j = i + 1; j < colliders.Length; j++) {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) Message("OnTriggerEnter2D", a, b);
                }
            }
            foreach (var (a, b) in touching) {
                if (!now.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b)) Message("OnTriggerExit2D", a, b);
            }
            touching = now;
        }

        static void Message(string message, Collider2D a, Collider2D b) {
            foreach (var script in a.gameObject.components.OfType<MonoBehaviour>()) script.Send(message, b);
            foreach (var script in b.gameObject.components.OfType<MonoBehaviour>()) script.Send(message, a);
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>Set by the host: what builds the scene of each build index.</summary>
        public static Action[] scenes;
        public static int buildIndex = -1;
        internal static int pending = -1;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}
