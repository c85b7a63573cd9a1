// Stand-in for UnityEngine.Object: names, instance ids, destruction and the "destroyed equals
// null" comparison that Unity scripts rely on. No engine runs behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId;

        readonly int instanceId = ++nextInstanceId;
        internal bool destroyed;

        string nameValue;

        /// <summary>A component's name is its GameObject's name.</summary>
        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null && !ReferenceEquals(c.gameObjectValue, null) ? c.gameObjectValue.name : nameValue;
            }
            set
            {
                Component c = this as Component;
                if (c != null && !ReferenceEquals(c.gameObjectValue, null))
                {
                    c.gameObjectValue.name = value;
                }
                else
                {
                    nameValue = value;
                }
            }
        }

        /// <summary>
        /// Ids here count up from 1 for every object made. In Unity, objects created at run time
        /// get negative ids.
        /// </summary>
        public int GetInstanceID()
        {
            return instanceId;
        }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null))
            {
                Host.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!ReferenceEquals(obj, null))
            {
                Host.DestroyNow(obj);
            }
        }

        /// <summary>The object's root outlives Host.LoadScene.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectOfType(typeof(T)) as T;
        }

        /// <summary>
        /// Every component of the type on an active object, or active objects themselves, in an
        /// array of that type, as Unity's.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Host.Objects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled))
                    {
                        found.Add(c);
                    }
                }
            }
            Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(typed);
            return typed;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        }

        /// <summary>
        /// Clones a GameObject tree (or the tree of a component) with its components' fields;
        /// references that point inside the tree point at the clones.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            // Anything that is neither a GameObject nor a component comes back as the same
            // instance here, whereas Unity's Instantiate returns a copy of any Object.
            if (source == null)
            {
                return original;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component c = pair.Key as Component;
                if (c != null && !(c is Transform))
                {
                    CopyFields(c, (Component)pair.Value, map);
                }
            }
            clone.Activate();
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localRotation = source.transform.localRotation;
            if (parent != null)
            {
                copy.transform.SetParentSilently(parent);
            }
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(cc);
                    map[c] = cc;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            CopyFields((object)from, to, map);
            if (from is Behaviour)
            {
                ((Behaviour)to).enabledValue = ((Behaviour)from).enabled;
            }
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
            {
                // Every instance field is copied, public or private, with or without
                // SerializeField or NonSerialized. Unity copies only serialized fields and leaves
                // the rest as the new instance's initializers set them.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static bool Copied(Type type)
        {
            return typeof(Object).IsAssignableFrom(type) || (type.IsClass && type.Assembly == typeof(Object).Assembly && type.IsDefined(typeof(SerializableAttribute), false));
        }

        /// <summary>
        /// References into the cloned tree point at the clones; the game's serializable classes,
        /// arrays and lists of them are copied, as Unity's serializer copies them.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            Object o = value as Object;
            if (o != null)
            {
                return map.ContainsKey(o) ? map[o] : value;
            }
            Type type = value.GetType();
            Array array = value as Array;
            if (array != null && Copied(type.GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && type.IsGenericType && Copied(type.GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            if (array == null && list == null && Copied(type))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.destroyed;
            bool yNull = ReferenceEquals(y, null) || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        /// <summary>
        /// This is plain reference equality, so a destroyed object is not Equal to null here.
        /// Unity's Equals compares the way its == does, so a destroyed object does equal null
        /// there.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
