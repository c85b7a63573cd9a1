// Stand-in for UnityEngine.Component and Behaviour: the part of an object that scripts reach
// their GameObject, Transform and sibling components through.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject
        {
            get { return gameObjectValue; }
        }

        public Transform transform
        {
            get { return gameObjectValue.transform; }
        }

        public Collider collider
        {
            get { return gameObjectValue.collider; }
        }

        public string tag
        {
            get { return gameObjectValue.tag; }
            // Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
            // defined in the project.
            set { gameObjectValue.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObjectValue.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObjectValue.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObjectValue.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObjectValue.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObjectValue.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObjectValue.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return gameObjectValue.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObjectValue.SendMessage(methodName);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            gameObjectValue.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            gameObjectValue.SendMessage(methodName, value, options);
        }

        public void SendMessageUpwards(string methodName)
        {
            gameObjectValue.SendMessageUpwards(methodName);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            gameObjectValue.SendMessageUpwards(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        /// <summary>Enabling or disabling an active behaviour runs OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (value == enabledValue)
                {
                    return;
                }
                enabledValue = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b != null && gameObject.activeInHierarchy && !destroyed)
                {
                    if (value)
                    {
                        b.Wake();
                        b.Enable();
                    }
                    else
                    {
                        b.Disable();
                    }
                }
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
