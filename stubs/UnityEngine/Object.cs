// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) with only the members the scripts in src/ call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field that the scene sets, as Unity's serializer does.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    /// <summary>
    /// Base of everything the engine holds; a destroyed object counts as false.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Makes a new object named "name(Clone)" at the given place. The blank prefabs here carry
        /// no components, so only the name and tag are copied.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.tag = source.tag;
            clone.transform.position = position;
            return clone;
        }

        /// <summary>
        /// Removes a game object and its children from the scene after the given scaled time.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            GameObject go = obj as GameObject;
            Host.After(t, go, () => go.Remove());
        }
    }

    /// <summary>
    /// An object of the scene: a name, a tag, an active flag, a transform and its components.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        /// <summary>
        /// Shows or hides the object; scripts that come into or out of view get OnEnable or
        /// OnDisable, and Awake when first shown.
        /// </summary>
        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            activeSelf = value;
            if (before != activeInHierarchy && !Host.layingOut)
            {
                Host.Notify(this, value);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method on every component that has it, with the value where it takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                Host.Call(component, methodName, value);
            }
        }

        /// <summary>
        /// Every live object with the tag whose hierarchy is active.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal void Remove()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
            Host.objects.Remove(this);
            transform.SetParent(null);
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Remove();
            }
        }
    }

    /// <summary>
    /// A part attached to a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A component that can be switched on and off.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Base of every script; the engine calls its messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>
        /// Calls the named method of this script after the given scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.After(time, gameObject, () => Host.Call(this, methodName));
        }
    }

    /// <summary>
    /// Place, rotation and parent of a game object.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position { get; set; }

        public Vector3 eulerAngles { get; set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }
}
