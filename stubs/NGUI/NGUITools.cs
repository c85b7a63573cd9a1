// Stand-in for NGUI's NGUITools: the helpers that create, activate, destroy and name objects.
using UnityEngine;

public static class NGUITools
{
    static float mSoundVolume = 1f;

    /// <summary>Kept for whoever reads it; no sound is played here.</summary>
    public static float soundVolume
    {
        get { return mSoundVolume; }
        set { mSoundVolume = value; }
    }

    /// <summary>Activates or deactivates the object (its children follow through the hierarchy).</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go)
        {
            go.SetActive(state);
        }
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go)
        {
            go.SetActive(state);
        }
    }

    /// <summary>A new empty object under the parent, at its origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(go, parent);
        return go;
    }

    /// <summary>A copy of the prefab under the parent, at its origin, on its layer; an empty child when there is no prefab.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null)
        {
            return AddChild(parent);
        }
        GameObject go = (GameObject)Object.Instantiate(prefab);
        Attach(go, parent);
        return go;
    }

    /// <summary>A new child named after the component type, carrying a new component of it.</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    static void Attach(GameObject go, GameObject parent)
    {
        if (parent == null)
        {
            return;
        }
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>
    /// Destroys at the end of the frame; a GameObject leaves its parent at once, as NGUI does, so
    /// that a grid repositioned in the same frame no longer counts it.
    /// </summary>
    public static void Destroy(Object obj)
    {
        Destroy(obj, false);
    }

    public static void Destroy(Object obj, bool immediate)
    {
        if (obj == null)
        {
            return;
        }
        if (immediate)
        {
            Object.DestroyImmediate(obj);
            return;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        Object.Destroy(obj);
    }

    /// <summary>The names from the root down to the object: "root/child/obj".</summary>
    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null)
        {
            return "";
        }
        string path = obj.name;
        for (Transform t = obj.transform.parent; t != null; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }

    public static GameObject GetRoot(GameObject go)
    {
        return go == null ? null : go.transform.root.gameObject;
    }

    /// <summary>Sets the layer of the object and everything under it.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform child in go.transform)
        {
            SetLayer(child.gameObject, layer);
        }
    }
}
