// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour), not the engine:
// only the members that the game's scripts, its new classes and the example call, as ../shared/ENGINE.md says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool dying;

        internal virtual bool Gone
        {
            get { return destroyed; }
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                obj.dying = true;
                Host.destroying.Add(obj);
            }
        }

        /// <summary>
        /// Any object is kept wherever it sits, while Unity applies DontDestroyOnLoad only to root
        /// objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Component FindObjectOfType(Type type)
        {
            foreach (GameObject gameObject in Host.objects)
            {
                Component found = gameObject.activeInHierarchy ? gameObject.GetComponent(type) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.Gone;
            bool bGone = b is null || b.Gone;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        // A UI object asks for typeof(RectTransform).
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent, and activation wakes no script before
        /// the next Host.Frame.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(component => type.IsInstanceOfType(component));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The added script's Awake waits for the next Host.Frame, while Unity calls it at once
            // on an active object.
            return (T)Attach(new T());
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // An active object by name, or by its path ("Canvas/Warm").
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject candidate in Host.objects)
            {
                Transform step = candidate.transform;
                for (int i = names.Length - 1; candidate.activeInHierarchy && step != null && step.gameObject.name == names[i]; i--)
                {
                    if (i == 0)
                    {
                        return candidate;
                    }
                    step = step.parent;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal override bool Gone
        {
            get { return destroyed || gameObject.destroyed; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain field that does not move with a parent, unlike Unity's world position.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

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

        public Vector3 up
        {
            // Always world up here, while Unity's transform.up turns with the object's rotation.
            get { return Vector3.up; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Calls a message (Awake, Update, OnCollisionEnter2D...) by name, private or public; an exception is logged, as Unity does.
        internal void Send(string message, object argument = null)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal double wakeAt;
        internal bool done;
        private readonly IEnumerator routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            done = !routine.MoveNext();
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            wakeAt = Host.time + (wait == null ? 0 : wait.seconds);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
