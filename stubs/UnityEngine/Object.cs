// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour. GameObjects form a scene; behaviours get Unity's messages through Runtime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        string _name = string.Empty;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// False for null and for destroyed objects, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
                return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Deep-copies a GameObject hierarchy into the scene. The copies wake only once the whole
        /// copy exists.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity's Instantiate also takes a component and returns the copy's matching
            // component. Here anything but a GameObject throws InvalidCastException on this cast.
            GameObject copy = ((GameObject)original).Clone();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.EnterScene();
            return copy;
        }

        /// <summary>
        /// Unity delays destruction until the end of the current frame. Here it happens at once,
        /// and destroying a Transform is silently ignored where Unity logs an error.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.Destroy();
                return;
            }
            Component component = obj as Component;
            if (component != null && !(component is Transform) && component)
                component.gameObject.RemoveComponent(component);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// The components of type T on the active objects of the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Runtime.ActiveObjects())
                foreach (Component component in go._components)
                    if (component is T)
                        found.Add((T)(object)component);
            return found.ToArray();
        }

        /// <summary>
        /// The stand-in has one scene that is never unloaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _inScene;
        internal bool _activeSelf = true;
        readonly Transform _transform;

        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>
        /// An object outside the scene, as a prefab is: its components get no messages.
        /// </summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            if (inScene)
            {
                _inScene = true;
                Runtime.Roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        /// <summary>
        /// The first active object of the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Unity's Find also accepts a slash-separated path through the hierarchy. Here the
            // whole string must equal one object's name.
            foreach (GameObject go in Runtime.ActiveObjects())
                if (go.name == name)
                    return go;
            return null;
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                return _inScene && !_destroyed && _activeSelf
                    && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            Runtime.ActiveChanged(this, wasActive);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
                if (component is T)
                    return (T)(object)component;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            _components.Add(component);
            if (activeInHierarchy)
                Runtime.Wake(component);
            return component;
        }

        /// <summary>
        /// The components of type T on this object and below it, inactive ones only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectComponents(found, includeInactive);
            return found.ToArray();
        }

        void CollectComponents<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (Component component in _components)
                if (component is T)
                    found.Add((T)(object)component);
            foreach (Transform child in _transform._children)
                child.gameObject.CollectComponents(found, includeInactive);
        }

        /// <summary>
        /// Sends the message to every behaviour of this object that has a method of that name.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour receives is silently dropped here, whereas Unity's
            // default SendMessageOptions.RequireReceiver logs an error.
            foreach (Component component in _components.ToArray())
                if (component is Behaviour)
                    Runtime.Send((Behaviour)component, methodName, value);
        }

        internal void RemoveComponent(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && behaviour._awoken && behaviour.enabled && activeInHierarchy)
                Runtime.Send(behaviour, "OnDisable");
            _components.Remove(component);
            component._destroyed = true;
        }

        internal void Destroy()
        {
            // No OnDestroy is sent here, though Unity sends it to each behaviour of a destroyed
            // object that had been active.
            bool wasActive = activeInHierarchy;
            _destroyed = true;
            Runtime.ActiveChanged(this, wasActive);
            if (_transform.parent != null)
                _transform.parent._children.Remove(_transform);
            Runtime.Roots.Remove(this);
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            _destroyed = true;
            foreach (Component component in _components)
                component._destroyed = true;
            foreach (Transform child in _transform._children)
                child.gameObject.MarkDestroyed();
        }

        /// <summary>
        /// A copy outside the scene: the children, the local pose, and for each component a new
        /// instance of its class with the public field values of the original.
        /// </summary>
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name, false);
            copy._activeSelf = _activeSelf;
            copy.tag = tag;
            copy._transform.localPosition = _transform.localPosition;
            copy._transform.localRotation = _transform.localRotation;
            copy._transform.localScale = _transform.localScale;
            foreach (Component component in _components)
            {
                if (component is Transform)
                    continue;
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                CopyFields(component, clone);
                clone._gameObject = copy;
                copy._components.Add(clone);
            }
            foreach (Transform child in _transform._children)
            {
                GameObject childCopy = child.gameObject.Clone();
                childCopy._transform._parent = copy._transform;
                copy._transform._children.Add(childCopy._transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to)
        {
            if (from is Behaviour)
                ((Behaviour)to)._enabled = ((Behaviour)from)._enabled;
            // Only public, writable instance fields are copied here. Unity's Instantiate copies
            // serialized fields instead, which include private fields marked SerializeField and
            // exclude public fields that are NonSerialized or of unserializable types.
            foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsInitOnly)
                    continue;
                object value = field.GetValue(from);
                // Lists are copied too, so that a copy's additions stay its own.
                if (value is IList && !(value is Array))
                    value = Activator.CreateInstance(field.FieldType, value);
                field.SetValue(to, value);
            }
        }

        /// <summary>
        /// Puts a copy made by Clone into the scene, then wakes its active objects.
        /// </summary>
        internal void EnterScene()
        {
            List<GameObject> all = new List<GameObject>();
            Collect(all);
            foreach (GameObject go in all)
                go._inScene = true;
            Runtime.Roots.Add(this);
            foreach (GameObject go in all)
                if (go.activeInHierarchy)
                    foreach (Component component in go._components.ToArray())
                        Runtime.Wake(component);
        }

        internal void Collect(List<GameObject> all)
        {
            all.Add(this);
            foreach (Transform child in _transform._children)
                child.gameObject.Collect(all);
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public string tag
        {
            get { return _gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        internal bool _awoken;
        internal bool _started;

        /// <summary>
        /// Switching a woken behaviour of an active object sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (_awoken && gameObject.activeInHierarchy)
                {
                    if (value)
                        Runtime.Send(this, "OnEnable");
                    else
                        Runtime.Send(this, "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine up to its first yield now, and on from there in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Runtime.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Runtime.StopCoroutines(this);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal double _resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute has no effect here, while in Unity adding the component also adds the
        /// required ones.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
