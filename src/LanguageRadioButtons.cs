/*
 * Builds one radio-style checkbox per localization language under a UIGrid and switches the
 * language on click. Each button is named after its language asset, and onLanguageClicked reads
 * that name back as the language to set. The window then closes after a short delay.
 */
using UnityEngine;

/// <summary>
/// Attach this script to an object that has a UIGrid to add a column of checkbox buttons, one per language.
/// </summary>
[RequireComponent(typeof(UIGrid))]
[AddComponentMenu("Language Selection (Radio Buttons)")]
public class LanguageRadioButtons : MonoBehaviour
{
    private UIGrid grid;
    public UICheckbox buttonPrefab;
    public Transform windowRoot;
    public UITweener closeTween;

    void Start()
    {
        grid = GetComponent<UIGrid>();
        UpdateLanguages();
    }

    void UpdateLanguages()
    {
        // Without a Localization instance or a language list, no buttons are built.
        if ((!(Localization.instance != null)) || (Localization.instance.languages == null)) return;
        for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
        {
            TextAsset ta = Localization.instance.languages[i];
            // Null entries in the language array get no button.
            if (ta == null) continue;
            var newButton = NGUITools.AddChild(this.gameObject, buttonPrefab.gameObject);
            newButton.name = ta.name;
            var cb = newButton.GetComponent<UICheckbox>();
            if (cb == null)
            {
                Debug.LogError("Could not find UICheckbox on " + NGUITools.GetHierarchy(newButton));
            }
            // Sharing this transform as radioButtonRoot groups the checkboxes as one radio set,
            // and the current language starts checked.
            cb.radioButtonRoot = this.transform;
            if (ta.name == Localization.instance.currentLanguage)
                cb.isChecked = true;

            var label = newButton.GetComponentInChildren(typeof(UILabel)) as UILabel;
            if (label == null)
            {
                Debug.LogError("Could not find label on " + NGUITools.GetHierarchy(newButton));
            }
            else
            {
                label.text = ta.name;
            }
            
            
            UIEventListener.Get(newButton).onClick += onLanguageClicked;
        }
        grid.Reposition(false);
    }

    public void onLanguageClicked(GameObject sender)
    {
        if (Localization.instance != null)
        {
            Localization.instance.currentLanguage = sender.name;
            SetLangugeFromOS.languageCheat = true;
        }
        // Clearing pending invokes keeps rapid clicks from stacking several Close calls, so the
        // window closes 0.25 seconds after the last click.
        CancelInvoke();
        Invoke("Close", 0.25f);
    }

    public void Close()
    {
        NGUITools.SetActive(windowRoot.gameObject, false);
    }

    public void TweenAndClose()
    {
        // Plays the tween backwards and closes 0.1 seconds after it should finish; a 0.4 s
        // duration closes at 0.5 s.
        closeTween.Play(false);
        CancelInvoke();
        Invoke("Close", closeTween.duration + 0.1f);
    }
}
