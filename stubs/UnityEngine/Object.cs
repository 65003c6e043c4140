// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// Only the members that the game's scripts and the host program call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool isDead()
        {
            return destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.isDead();
            bool bNull = (object)b == null || b.isDead();
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                // Only a GameObject is queued; destroying a component does nothing here, whereas
                // Unity removes that component.
                Engine.destroyQueue.Add(go);
            }
        }

        /// <summary>
        /// Copies the original's whole hierarchy into the scene. References that point inside it
        /// are pointed at the copy's own objects.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = cloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    copyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            // The rotation argument is ignored here; Unity applies it to the copy's root.
            copy.transform.position = position;
            return (T)map[original];
        }

        static GameObject cloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform)
            {
                ((RectTransform)go.transform).rect = ((RectTransform)source.transform).rect;
            }
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = go.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children)
            {
                cloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            return go;
        }

        // Scripts get their public fields copied (private state stays as from their initialisers);
        // the stand-in's own components get all of their state.
        static void copyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            bool engine = source.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine || f.IsPublic)
                    {
                        // Any other reference, such as a public list, ends up shared with the
                        // original here; Unity copies serialized state, so the copy gets its own
                        // list, and private SerializeField fields are copied too.
                        f.SetValue(copy, remap(f.GetValue(source), map));
                    }
                }
            }
        }

        internal static object remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Array array = value as Array;
            if ((object)o != null)
            {
                return map.TryGetValue(o, out Object c) ? c : o;
            }
            if (value is Events.UnityEvent)
            {
                return ((Events.UnityEvent)value).copy(map);
            }
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T)
                        {
                            list.Add((T)(Object)c);
                        }
                    }
                }
            }
            return list.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            attach(transform);
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform))
                {
                    AddComponent(t);
                }
            }
            Engine.objects.Add(this);
        }

        void attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        // An inactive object also hides its children.
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
            // scripts.
            active = value;
        }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs here, unlike Unity, which calls them during AddComponent
            // on an active object.
            Component c = (Component)Activator.CreateInstance(type);
            attach(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here, unlike Unity, which throws.
            return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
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

        internal override bool isDead()
        {
            return (object)gameObject == null || gameObject.destroyed;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 position
        {
            // Only the parents' positions are added here; Unity also applies their rotation and
            // scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            if ((object)parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if ((object)parent != null)
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>
        /// A direct child by name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            return children.Find(c => c.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }
}
