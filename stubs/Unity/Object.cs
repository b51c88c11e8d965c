// Stand-in for the Unity engine's scene objects (UnityEngine.dll): the members that src/ calls, and the
// host's side of the player loop (RunFrame, SendApplicationPause). Not Unity: no rendering, no physics.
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

        // Destroyed at once: out of its parent, and its behaviours disabled
        public static void Destroy(Object obj)
        {
            // Only GameObjects: a component passed here fails the cast, unlike Unity, which
            // destroys the component; no OnDestroy is sent, which Unity would send.
            GameObject go = (GameObject)obj;
            go.SetActive(false);
            go.transform.parent = null;
            GameObject.roots.Remove(go);
        }

        // A copy of the object with its components and children, woken once whole, at the root of the scene
        public static T Instantiate<T>(T original) where T : Object
        {
            // A component as original gives a null source and throws, unlike Unity, which copies
            // its object; the copy keeps the name, where Unity adds "(Clone)".
            GameObject source = original as GameObject;
            GameObject copy = Copy(source, null);
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = false;
            copy.transform.parent = parent;
            foreach (Component component in source.components.Skip(1))
            {
                // A shallow copy: fields pointing into the original still point there, where Unity
                // points them at the copies, and a behaviour that had woken stays marked awoken,
                // so its copy gets no Awake, unlike Unity.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            copy.activeSelf = parent != null && source.activeSelf;
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent == null) GameObject.roots.Remove(gameObject); else _parent.children.Remove(this);
                _parent = value;
                if (value == null) GameObject.roots.Add(gameObject); else value.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        bool started;

        // Runs the coroutine to its end at once: a WWW is done when it is made
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }

        // Nothing is left running to stop: coroutines end as they start
        public void StopAllCoroutines()
        {
        }

        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, args);
        }

        static List<MonoBehaviour> Active()
        {
            return GameObject.roots.ToList().SelectMany(root => root.GetComponentsInChildren<MonoBehaviour>()).ToList();
        }

        // The host's frame: Start once for each active behaviour that has not started
        public static void RunFrame()
        {
            // No Update is sent, unlike Unity's frame.
            foreach (MonoBehaviour behaviour in Active().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
        }

        public static void SendApplicationPause(bool pause)
        {
            foreach (MonoBehaviour behaviour in Active())
            {
                behaviour.Send("OnApplicationPause", pause);
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            roots.Add(this);
        }

        // Active objects only; "/A/B/C" walks down from the roots
        public static GameObject Find(string name)
        {
            if (!name.Contains("/"))
            {
                return roots.ToList().SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
            }
            GameObject found = null;
            foreach (string part in name.TrimStart('/').Split('/'))
            {
                IEnumerable<GameObject> level = found == null ? roots : found.transform.children.Select(t => t.gameObject);
                found = level.FirstOrDefault(go => go.name == part && go.activeInHierarchy);
                if (found == null) return null;
            }
            return found;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        // In hierarchy order, this object first; inactive objects are left out
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children.ToList())
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != wasActive) Broadcast(this, !wasActive);
        }

        // Awake at first activation, then OnEnable; OnDisable as the object turns inactive
        static void Broadcast(GameObject go, bool active)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active) Wake(behaviour); else if (behaviour.enabled) behaviour.Send("OnDisable");
            }
            foreach (Transform child in go.transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                Broadcast(child.gameObject, active);
            }
        }

        static void Wake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            if (behaviour.enabled) behaviour.Send("OnEnable");
        }
    }
}
