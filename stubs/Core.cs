// Stand-in for the game engine's objects (UnityEngine): not the engine, only the members that the
// game's scripts and the example host call, written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object counts as null and as false.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.destroying.Add(obj);

        /// <summary>
        /// A component passed here throws InvalidCastException in this stub, unlike Unity, which
        /// keeps the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static GameObject Instantiate(GameObject original) => Clone(original, null, original.name + "(Clone)");

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // A copy of the object with its components, their field values and its children.
        static GameObject Clone(GameObject original, Transform parent, string name)
        {
            var copy = new GameObject(name) { tag = original.tag, active = original.active };
            copy.transform.position = original.transform.position;
            copy.transform.parent = parent;
            foreach (Component component in original.components.Where(c => c is not Transform))
            {
                var twin = (Component)Activator.CreateInstance(component.GetType());
                // Every instance field is copied as it stands, private ones included, and
                // references into the original's hierarchy still point at the original. Unity, by
                // contrast, copies serialized fields only and points such references at the copy.
                for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(twin, field.GetValue(component));
                copy.Attach(twin);
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, copy.transform, child.gameObject.name);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent in this stub, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Itself first, then its active children.
        public T GetComponentInChildren<T>() => Find<T>(gameObject);

        static T Find<T>(GameObject go)
        {
            T found = go.GetComponent<T>();
            if (found != null)
                return found;
            foreach (Transform child in go.transform.children)
                if (child.gameObject.active && (found = Find<T>(child.gameObject)) != null)
                    return found;
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
    }

    // Only the identity rotation exists here, so a local axis is the world's.
    public class Transform : Component
    {
        Vector3 at;
        Transform above;
        internal readonly List<Transform> children = new List<Transform>();

        public Quaternion rotation { get; set; }

        public Vector3 position
        {
            get => at;
            set
            {
                Vector3 moved = value - at;
                at = value;
                foreach (Transform child in children)
                    child.position += moved;
            }
        }

        public Transform parent
        {
            get => above;
            set
            {
                above?.children.Remove(this);
                above = value;
                value?.children.Add(this);
            }
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
