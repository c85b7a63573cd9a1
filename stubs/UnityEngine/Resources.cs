// Stand-in for UnityEngine.Resources: text assets come from the Resources folder copied beside
// the program (src/Resources); a prefab that isn't there is a blank placeholder object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes" };

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            Object asset;
            if (!loaded.TryGetValue(key, out asset) || !asset)
            {
                asset = Find(path, systemTypeInstance);
                loaded[key] = asset;
            }
            return asset;
        }

        /// <summary>Every live object of the type, active or not, scene objects and loaded assets.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Host.Objects)
            {
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return new ResourceRequest(Load(path));
        }

        static Object Find(string path, Type type)
        {
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab) && type.IsAssignableFrom(typeof(GameObject)))
            {
                return prefab;
            }
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string extension in textExtensions)
            {
                string file = Path.Combine(root, path + extension);
                if (File.Exists(file) && type.IsAssignableFrom(typeof(TextAsset)))
                {
                    return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                }
            }
            // A GameObject path with no prefab and no text file yields a placeholder object here,
            // where Unity's Resources.Load returns null.
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return Placeholder(path.Substring(path.LastIndexOf('/') + 1));
            }
            // A component type such as Transform always gives null here, where Unity returns that
            // component from the prefab at the path.
            return null;
        }

        /// <summary>
        /// A new inactive object named after the path's last part, carrying the MonoBehaviour of
        /// that name when there is one, whose serialized reference fields hold blank children
        /// named after the fields; its serialized strings, arrays and lists are empty, as Unity's
        /// serializer leaves them.
        /// </summary>
        static GameObject Placeholder(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.activeSelfValue = false;
            Type script = FindScript(name);
            if (script == null)
            {
                return prefab;
            }
            Component component = prefab.AddComponent(script);
            for (Type t = script; t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(component) != null)
                    {
                        continue;
                    }
                    if (f.FieldType == typeof(string))
                    {
                        f.SetValue(component, "");
                    }
                    else if (f.FieldType.IsArray)
                    {
                        f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    }
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(component, Activator.CreateInstance(f.FieldType));
                    }
                    else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
                    {
                        GameObject child = new GameObject(f.Name);
                        child.transform.SetParentSilently(prefab.transform);
                        if (f.FieldType == typeof(GameObject))
                        {
                            f.SetValue(component, child);
                        }
                        else
                        {
                            f.SetValue(component, f.FieldType == typeof(Transform) ? child.transform : child.AddComponent(f.FieldType));
                        }
                    }
                }
            }
            return prefab;
        }

        static Type FindScript(string name)
        {
            foreach (Type t in typeof(Object).Assembly.GetTypes())
            {
                if (t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                {
                    return t;
                }
            }
            return null;
        }

        internal static void Reset()
        {
            loaded.Clear();
            prefabs.Clear();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            get { return true; }
        }
    }

    /// <summary>Everything loads from the local disk, so the request is done when it is made.</summary>
    public class ResourceRequest : AsyncOperation
    {
        readonly Object loadedAsset;

        internal ResourceRequest(Object asset)
        {
            loadedAsset = asset;
        }

        public Object asset
        {
            get { return loadedAsset; }
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset(byte[] data)
        {
            this.data = data;
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(data); }
        }

        public byte[] bytes
        {
            get { return data; }
        }
    }
}
