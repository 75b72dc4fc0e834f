// Stand-in for Unity's object model (UnityEngine: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call, plus what the host needs to build a
// scene. Positions are kept relative to the parent, with no rotation or scale.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every scene object in Engine's list, with children held by each Transform, and sends
    /// behaviour messages by reflection when Engine calls for them.
    /// </summary>
    public class Object
    {
        private string objectName;
        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }
        /// <summary>
        /// Copies a GameObject with its children and components, each copy of a component its own.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and the rotation is ignored; Unity also copies
            // a component, with its object, and answers the copy.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            Engine.Awaken();
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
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
        /// An object that becomes active gets Awake now and Start before its first frame.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Engine.Awaken();
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent here, unlike Unity, which sends it at once to a behaviour added to
            // an active object.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            foreach (Component c in components)
            {
                if (c != transform)
                    copy.components.Add(c.Clone(copy));
            }
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
        internal virtual Component Clone(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Its messages (Awake, Start, FixedUpdate, Update, OnTriggerEnter) are found by reflection,
    /// as Unity finds them.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
        internal void Send(string message, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        internal override Component Clone(GameObject owner)
        {
            MonoBehaviour b = (MonoBehaviour)base.Clone(owner);
            b.awoken = false;
            b.started = false;
            return b;
        }
    }

    public sealed class Transform : Component
    {
        private Transform up;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; private set; }

        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }
        /// <summary>
        /// Setting the parent keeps the world position, as SetParent does.
        /// </summary>
        public Transform parent
        {
            get { return up; }
            set { SetParent(value); }
        }
        public int childCount
        {
            get { return children.Count; }
        }
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (up != null)
                up.children.Remove(this);
            up = p;
            if (p != null)
                p.children.Add(this);
            position = world;
        }
        public void SetAsFirstSibling()
        {
            // An object with no parent throws here; Unity also reorders root objects.
            up.children.Remove(this);
            up.children.Insert(0, this);
        }
        public Transform GetChild(int i)
        {
            return children[i];
        }
        public Transform Find(string n)
        {
            // Only a direct child of exactly that name is found here; Unity also takes paths.
            return children.FirstOrDefault(c => c.name == n);
        }
        /// <summary>
        /// Adds to the angles kept; nothing here turns with them.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            eulerAngles = eulerAngles + new Vector3(x, y, z);
        }
    }
}
