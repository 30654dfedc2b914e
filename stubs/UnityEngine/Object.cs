// Stand-in for Unity: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour,
// holding only what the game's scripts call. Unity itself is the host and is not rebuilt.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Clones a registered asset or a scene object into the scene, then sends Awake.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned in this stub; any other Object throws an
            // InvalidCastException here, unlike Unity, which also clones components.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.activeSelf = source.activeSelf;
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            // Children are not copied in this stub, unlike Unity, which clones the whole hierarchy
            // under the original.
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                copy.Attach(c.Copy());
            }
            Host.AwakeTree(copy);
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object o) { Host.doomed.Add(o); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true, activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.AwakeTree(this);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Host.AwakeTree(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Host.components.Add(c);
        }

        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal bool awoken, started;

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        // A copy with its fields, as Instantiate makes; it gets its own messages.
        internal Component Copy()
        {
            // Reference-type fields end up shared between the original and the copy in this stub,
            // unlike Unity, which copies serialized fields.
            Component c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position here is a plain field with no link to the parent, so moving a parent does not
        /// move its children, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                Host.AwakeTree(gameObject);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
