// Stand-in for Unity: objects, GameObjects, components and their messages (Awake, OnEnable, Update).
// No renderer, physics or editor; only what the game's scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.destroyed, bIsNull = b is null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.Detach();
                gameObject.MarkDestroyed();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        /// <summary>Keeps the root GameObject (a component means its GameObject) across a scene load.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target is Component component ? component.gameObject : (GameObject)target).keptOnLoad = true;
        }

        /// <summary>
        /// Copies the GameObject with its children and components. Fields that point at a part of the
        /// original point at the copy's part; lists, arrays and events are new copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = original.CopyTree(copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component component && !(component is Transform))
                {
                    for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            field.SetValue(pair.Value, CopyValue(field.GetValue(component), copies));
                        }
                    }
                }
            }
            copy.transform.Attach(parent);
            if (copy.activeInHierarchy)
            {
                copy.Wake();
            }
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            switch (value)
            {
                case Object obj:
                    return copies.TryGetValue(obj, out Object copy) ? copy : obj;
                case Events.UnityEventBase unityEvent:
                    return unityEvent.CopyFor(copies);
                case Array array:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(CopyValue(array.GetValue(i), copies), i);
                    }
                    return newArray;
                case IList list:
                    IList newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list)
                    {
                        newList.Add(CopyValue(item, copies));
                    }
                    return newList;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool isRoot)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            if (isRoot)
            {
                roots.Add(this);
            }
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy)
            {
                Wake();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            SerializedFields.FillDefaults(component);
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Activate();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>Awake (once) and OnEnable on each component, then on each active child.</summary>
        internal void Wake()
        {
            foreach (Component component in components.ToArray())
            {
                component.Activate();
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.active)
                {
                    child.gameObject.Wake();
                }
            }
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in transform)
            {
                child.gameObject.MarkDestroyed();
            }
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name, false) { active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
                    componentCopy.gameObject = copy;
                    copy.components.Add(componentCopy);
                    copies[component] = componentCopy;
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CopyTree(copies).transform.Attach(copy.transform);
            }
            return copy;
        }

        /// <summary>Every live GameObject in the tree under each root, parents first.</summary>
        internal static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                root.Collect(all);
            }
            return all;
        }

        void Collect(List<GameObject> all)
        {
            all.Add(this);
            foreach (Transform child in transform)
            {
                child.gameObject.Collect(all);
            }
        }
    }

    public class Component : Object
    {
        bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Itself first, then its children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform)
            {
                found = child.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        internal void Activate()
        {
            if (destroyed)
            {
                return;
            }
            if (!awoken)
            {
                awoken = true;
                SendMessage("Awake");
            }
            if (!destroyed && this is Behaviour behaviour && behaviour.enabled)
            {
                SendMessage("OnEnable");
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls this component's method of that name, whatever its access, when it has one.</summary>
        internal void SendMessage(string methodName)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                messages[(type, methodName)] = method;
            }
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>
    /// Every GameObject's transform. position is the world position: the parent's position plus the
    /// local position scaled by the parent's scale.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        internal Vector3 localPosition;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        Vector3 WorldScale => parentTransform is null ? localScale : Vector3.Scale(localScale, parentTransform.WorldScale);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(localPosition, parentTransform.WorldScale);
            set
            {
                if (parentTransform is null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = parentTransform.WorldScale, offset = value - parentTransform.position;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        public Transform parent => parentTransform;

        /// <summary>Keeps the world position, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            bool wasActive = gameObject.activeInHierarchy;
            Detach();
            Attach(newParent);
            position = worldPosition;
            if (!wasActive && gameObject.activeInHierarchy)
            {
                gameObject.Wake();
            }
        }

        internal void Detach()
        {
            if (parentTransform is null)
            {
                GameObject.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = null;
        }

        internal void Attach(Transform newParent)
        {
            parentTransform = newParent;
            if (newParent is null)
            {
                GameObject.roots.Add(gameObject);
            }
            else
            {
                newParent.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            StandIn.StartCoroutine(this, routine);
            return new Coroutine();
        }

        /// <summary>Calls the method of that name, private ones too, after the given seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            StandIn.Invoke(this, methodName, time);
        }
    }

    public sealed class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class ScriptableObject : Object
    {
    }

    /// <summary>No art is shipped: a sprite is a blank placeholder.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>No sound is shipped: a clip is a blank placeholder with a name.</summary>
    public class AudioClip : Object
    {
    }
}
