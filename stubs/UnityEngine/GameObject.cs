// Stand-in for UnityEngine.GameObject: active state, components, messages and lookups, as
// Unity's behave, with no scene file behind them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        Transform transformValue;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transformValue = new Transform();
            Attach(transformValue);
            Host.Register(this);
        }

        public Transform transform
        {
            get { return transformValue; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when a tag is set that the
        /// project has not defined.
        /// </summary>
        public string tag { get; set; }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transformValue.parentValue;
                return activeSelfValue && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        /// <summary>Runs OnEnable or OnDisable down the tree when the hierarchy state changes.</summary>
        public void SetActive(bool value)
        {
            // A destroyed object ignores SetActive here, unlike Unity, which throws a
            // MissingReferenceException for it.
            if (value == activeSelfValue || destroyed)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was == activeInHierarchy)
            {
                return;
            }
            if (value)
            {
                Activate();
            }
            else
            {
                Deactivate();
            }
        }

        /// <summary>Wakes and enables the tree below an object that has just become active.</summary>
        internal void Activate()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                {
                    b.Wake();
                }
            }
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.enabled && !b.destroyed && activeInHierarchy)
                {
                    b.Enable();
                }
            }
            foreach (Transform child in transformValue.children.ToArray())
            {
                child.gameObject.Activate();
            }
        }

        internal void Deactivate()
        {
            foreach (Transform child in transformValue.children.ToArray())
            {
                if (child.gameObject.activeSelfValue)
                {
                    child.gameObject.Deactivate();
                }
            }
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.enabled)
                {
                    b.Disable();
                }
            }
        }

        internal void Attach(Component c)
        {
            c.gameObjectValue = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds a component, after the components it requires; on an active object it runs Awake,
        /// then OnEnable.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.required) == null)
                {
                    AddComponent(require.required);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && activeInHierarchy)
            {
                b.Wake();
                if (b.enabled && !b.destroyed && activeInHierarchy)
                {
                    b.Enable();
                }
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        /// <summary>The first component of the type on this object or an active child.</summary>
        public Component GetComponentInChildren(Type type)
        {
            Component[] found = GetComponentsInChildren(type, false);
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    found.Add(c);
                }
            }
            foreach (Transform child in transformValue.children)
            {
                child.gameObject.CollectInChildren(type, includeInactive, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transformValue; t != null; t = t.parentValue)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>Calls the method of that name on every behaviour of an active object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = activeInHierarchy && Deliver(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessageUpwards(string methodName)
        {
            SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transformValue; t != null; t = t.parentValue)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    received |= t.gameObject.Deliver(methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal bool Deliver(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.destroyed)
                {
                    received |= b.Call(methodName, value, true);
                }
            }
            return received;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.Objects)
            {
                if (go.activeInHierarchy && (go.name == name || PathOf(go) == name.TrimStart('/')))
                {
                    return go;
                }
            }
            return null;
        }

        static string PathOf(GameObject go)
        {
            Transform parent = go.transformValue.parentValue;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws; otherwise the
        /// first active match in creation order is returned.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.Objects)
            {
                if (go.activeInHierarchy && go.tag == tag)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
