// Stand-in for NGUI's Localization: reads "key = value" lines from the TextAsset of the current
// language (Resources/<language>) and looks keys up in them.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    static Localization mInstance;

    public TextAsset[] languages;

    string mLanguage = "English";
    Dictionary<string, string> mDictionary;

    /// <summary>The Localization in the scene, or a new one on a new "Localization" object.</summary>
    public static Localization instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(Localization)) as Localization;
                if (mInstance == null)
                {
                    GameObject go = new GameObject("Localization");
                    mInstance = go.AddComponent<Localization>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Setting it loads the language's text (from languages, else Resources) and sends
    /// OnLocalize to every active object. An unknown language is logged and changes nothing.
    /// </summary>
    public string currentLanguage
    {
        get { return mLanguage; }
        set
        {
            if (mDictionary != null && value == mLanguage)
            {
                return;
            }
            TextAsset asset = FindLanguage(value);
            if (asset == null)
            {
                Debug.LogWarning("Localization: no text for the language " + value);
                return;
            }
            mLanguage = value;
            mDictionary = Read(asset);
            foreach (Object o in FindObjectsOfType(typeof(GameObject)))
            {
                ((GameObject)o).SendMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>The value of the key in the current language, or the key itself when it has none.</summary>
    public static string Localize(string key)
    {
        return Localize(key, key);
    }

    /// <summary>The value of the key in the current language, or the fallback when it has none.</summary>
    public static string Localize(string key, string fallback)
    {
        string value;
        if (key != null && instance.Entries.TryGetValue(key, out value))
        {
            return value;
        }
        return fallback;
    }

    /// <summary>The entries of the current language, read on first use.</summary>
    Dictionary<string, string> Entries
    {
        get
        {
            if (mDictionary == null)
            {
                TextAsset asset = FindLanguage(mLanguage);
                if (asset == null)
                {
                    Debug.LogWarning("Localization: no text for the language " + mLanguage);
                }
                mDictionary = Read(asset);
            }
            return mDictionary;
        }
    }

    TextAsset FindLanguage(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        if (languages != null)
        {
            foreach (TextAsset asset in languages)
            {
                if (asset != null && asset.name == name)
                {
                    return asset;
                }
            }
        }
        return Resources.Load(name, typeof(TextAsset)) as TextAsset;
    }

    /// <summary>"key = value" lines; blank lines and lines starting with // are skipped, and \n in a value is a new line.</summary>
    static Dictionary<string, string> Read(TextAsset asset)
    {
        Dictionary<string, string> entries = new Dictionary<string, string>();
        if (asset == null)
        {
            return entries;
        }
        foreach (string raw in asset.text.Split('\n'))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("//"))
            {
                continue;
            }
            int equals = line.IndexOf('=');
            if (equals < 0)
            {
                continue;
            }
            string key = line.Substring(0, equals).Trim();
            entries[key] = line.Substring(equals + 1).Trim().Replace("\\n", "\n");
        }
        return entries;
    }
}
