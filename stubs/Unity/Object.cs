// Stand-in for the Unity engine (UnityEngine): objects, components and the player loop that runs them.
// Only what the game, its host and the tests call; nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : System.Attribute { }

    public class Object
    {
        internal bool itsDestroyed;

        public string name { get; set; }

        public static GameObject Instantiate(GameObject theOriginal, Transform theParent)
        {
            var clone = theOriginal.Clone();
            clone.transform.SetParent(theParent);
            PlayerLoop.Awaken(clone);
            return clone;
        }

        public static void Destroy(Object theObject)
        {
            // The object is marked destroyed at once, and a component leaves its object's list at
            // once; Unity defers the actual destruction until after the current Update loop.
            theObject.itsDestroyed = true;
            if (theObject is GameObject go) {
                go.transform.itsChildren.ForEach(e => Destroy(e.gameObject));
                go.itsComponents.ForEach(e => e.itsDestroyed = true);
            }
            else {
                ((Component)theObject).gameObject.itsComponents.Remove((Component)theObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> itsComponents = new List<Component>();
        private bool itsActiveSelf = true;

        public GameObject(string theName)
        {
            name = theName;
            transform = new Transform { gameObject = this };
            itsComponents.Add(transform);
        }

        public Transform transform { get; }
        public bool activeInHierarchy => itsActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool theValue)
        {
            // Only Awake runs on activation; unlike Unity, no OnEnable or OnDisable is called.
            itsActiveSelf = theValue;
            PlayerLoop.Awaken(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type theType)
        {
            var component = (Component)System.Activator.CreateInstance(theType);
            component.gameObject = this;
            itsComponents.Add(component);
            PlayerLoop.Awaken(this);
            return component;
        }

        public T GetComponent<T>() => itsComponents.OfType<T>().FirstOrDefault();

        // A copy of the (dormant) prefab's tree and components, woken by Instantiate once it is in place.
        internal GameObject Clone()
        {
            var clone = new GameObject(name) { itsActiveSelf = itsActiveSelf };
            clone.transform.localPosition = transform.localPosition;
            foreach (var e in itsComponents.Where(e => e != transform)) {
                // A shallow member copy: fields that point at parts of the prefab still point at
                // the prefab's parts, whereas Unity's Instantiate redirects such references to the
                // matching parts of the clone.
                var copy = e.Copy();
                copy.gameObject = clone;
                clone.itsComponents.Add(copy);
            }
            transform.itsChildren.ForEach(e => e.gameObject.Clone().transform.SetParent(clone.transform));
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool theIncludeInactive = false)
        {
            if (!theIncludeInactive && !gameObject.activeInHierarchy) {
                return new T[0];
            }
            return gameObject.itsComponents.OfType<T>()
                .Concat(transform.itsChildren.SelectMany(e => e.GetComponentsInChildren<T>(theIncludeInactive))).ToArray();
        }

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> itsChildren = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }

        public void SetParent(Transform theParent)
        {
            parent?.itsChildren.Remove(this);
            parent = theParent;
            theParent.itsChildren.Add(this);
        }

        /// <summary>
        /// Matches a direct child's name only; Unity's Find also accepts a slash-separated path.
        /// </summary>
        public Transform Find(string theName) => itsChildren.Find(e => e.gameObject.name == theName);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here: setting it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool itsAwoken;
        internal bool itsStarted;

        public void StartCoroutine(IEnumerator theRoutine) => PlayerLoop.Resume(this, theRoutine);

        public static void print(object theMessage) => System.Console.WriteLine(theMessage);

        internal void Call(string theMethod)
        {
            GetType().GetMethod(theMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float itsSeconds;

        public WaitForSeconds(float theSeconds) => itsSeconds = theSeconds;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    // What Unity's player does: Awake on activation, then each frame Start, Update and the coroutines.
    // The host calls Step once a frame.
    public static class PlayerLoop
    {
        private static readonly List<MonoBehaviour> itsBehaviours = new List<MonoBehaviour>();
        private static readonly List<(MonoBehaviour owner, IEnumerator body, float wakeTime, int frame)> itsRoutines = new();

        public static void Step(float theDeltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = theDeltaTime;
            Time.time += theDeltaTime;
            itsBehaviours.RemoveAll(e => e.itsDestroyed);
            itsRoutines.RemoveAll(e => e.owner.itsDestroyed);
            foreach (var e in itsBehaviours.ToArray()) {
                if (e.isActiveAndEnabled && !e.itsDestroyed) {
                    if (!e.itsStarted) {
                        e.itsStarted = true;
                        e.Call("Start");
                    }
                    e.Call("Update");
                }
            }
            foreach (var e in itsRoutines.ToArray()) {
                if (e.frame < Time.frameCount && e.wakeTime <= Time.time && e.owner.gameObject.activeInHierarchy) {
                    itsRoutines.Remove(e);
                    Resume(e.owner, e.body);
                }
            }
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its game time.
        internal static void Resume(MonoBehaviour theOwner, IEnumerator theBody)
        {
            if (theBody.MoveNext()) {
                var wait = (theBody.Current as WaitForSeconds)?.itsSeconds ?? 0f;
                itsRoutines.Add((theOwner, theBody, Time.time + wait, Time.frameCount));
            }
        }

        // Awake for each behaviour not yet awake on an object active in hierarchy, parents before children.
        internal static void Awaken(GameObject theObject)
        {
            if (!theObject.activeInHierarchy) {
                return;
            }
            foreach (var e in theObject.itsComponents.OfType<MonoBehaviour>().Where(e => !e.itsAwoken).ToArray()) {
                e.itsAwoken = true;
                itsBehaviours.Add(e);
                e.Call("Awake");
            }
            theObject.transform.itsChildren.ToList().ForEach(e => Awaken(e.gameObject));
        }
    }
}
