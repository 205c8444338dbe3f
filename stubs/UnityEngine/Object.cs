// The engine's stand-in: the object model (objects, game objects, components, transforms).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys the object (with its children) at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.toDestroy.Add(obj);

        public static T FindObjectOfType<T>() where T : Object
        {
            List<T> found = Engine.Active<T>();
            return found.Count > 0 ? found[0] : null;
        }

        /// <summary>Copies a game object with its components, their fields and its children, as an active
        /// object at the root; fields pointing into the original point into the copy.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // A component passed here throws an InvalidCastException; Unity clones the component's
            // whole object and returns the copied component.
            GameObject copy = Copy((GameObject)(Object)original, null, map);
            // The copy is always active here, even from an inactive original; Unity gives the
            // clone the original's active state.
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object o in map.Values)
            {
                for (Type t = o.GetType(); t != typeof(Component) && o is Component; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(o, mapped);
            }
            foreach (Object o in map.Values)
                if (o is MonoBehaviour mb) Engine.Awake(mb);
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
            Transform t = go.transform;
            t.parentTransform = parent;
            parent?.children.Add(t);
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                // Every field is copied, private ones too, and arrays and lists stay shared with
                // the original; Unity copies only serialized fields, with arrays of their own.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                if (clone is MonoBehaviour mb) mb.awoken = mb.started = false;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in src.transform.children) Copy(child.gameObject, t, map);
            return go;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes, so Awake and Start of newly active scripts wait for the next
        /// Engine.Frame; Unity runs Awake inside SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The engine refuses a second rigidbody on one object.
            if (typeof(T) == typeof(Rigidbody2D) && GetComponent<Rigidbody2D>() != null) return null;
            var c = new T { gameObject = this };
            components.Add(c);
            // Before the first frame, Awake waits for Engine.Frame; Unity calls Awake inside
            // AddComponent whenever the object is active.
            if (Engine.started && c is MonoBehaviour mb) Engine.Awake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        /// <summary>Calls the named method on every script of this object and of its ancestors.</summary>
        public void SendMessageUpwards(string methodName, object value)
        {
            // A message that no script takes is dropped silently; Unity's default option logs an
            // error for it.
            for (Transform t = transform; t != null; t = t.parent) Engine.Send(t.gameObject, methodName, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        public Vector3 right => rotation * Vector3.right;

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position, scale = lossyScale;
                Quaternion turn = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                rotation = turn;
                localScale = value == null ? scale : Div(scale, value.lossyScale);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children match, by exact name; Unity's Transform.Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.name == name);

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        // A zero scale on an axis gives 0 there instead of a division by zero.
        Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = Quaternion.Inverse(localRotation) * ((parentTransform == null ? world : parentTransform.InverseTransformPoint(world)) - localPosition);
            return Div(p, localScale);
        }
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
    }
}
