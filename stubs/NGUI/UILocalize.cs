// Stand-in for NGUI's UILocalize: sets its label's text to the localized value of its key when
// it starts and whenever the language changes.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
    public string key;

    string mLanguage;
    bool mStarted;

    void Start()
    {
        mStarted = true;
        OnLocalize(Localization.instance);
    }

    void OnEnable()
    {
        if (mStarted)
        {
            OnLocalize(Localization.instance);
        }
    }

    /// <summary>
    /// Relabels once per language; with no key, the label's own text is taken as the key.
    /// </summary>
    void OnLocalize(Localization loc)
    {
        if (mLanguage == loc.currentLanguage)
        {
            return;
        }
        UILabel label = GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(key))
        {
            key = label.text;
        }
        label.text = string.IsNullOrEmpty(key) ? "" : Localization.Localize(key);
        mLanguage = loc.currentLanguage;
    }
}
