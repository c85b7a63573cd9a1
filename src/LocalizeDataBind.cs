/*
 * Fills {0}, {1} and similar placeholders in a localized label with values bound from its
 * serialized keys. On enable and on every localization change, it waits until the end of the frame
 * so the label already holds its localized text. It then formats that text with one UIDataBinding
 * result per key, in key order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
[RequireComponent(typeof(UILocalize))]
public class LocalizeDataBind : MonoBehaviour 
{
    [SerializeField]
    private DefaultDataType[] keys = null;

    private List<string> ParamResults = new List<string>();

    private UILabel localizedLabel
    {
        get { return GetComponent<UILabel>(); }
    }

    private void OnEnable()
    {
        StartCoroutine(WaitAndDataBind());
    }

    private void OnLocalize(Localization loc)
    {
        StartCoroutine(WaitAndDataBind());
    }

    private IEnumerator WaitAndDataBind()
    {
        yield return new WaitForEndOfFrame();

        CollectParamResults();
        string textToInjectData = localizedLabel.text;
        // The label's own text acts as the format string; for example, "Won {0}" with one key puts
        // that key's bound value in place of {0}.
        localizedLabel.text = string.Format(textToInjectData, ParamResults.ToArray());
    }

    private void CollectParamResults()
    {
        // Cleared first so each pass holds exactly one result per key.
        ParamResults.Clear();
        foreach (var key in keys)
            ParamResults.Add(UIDataBinding.BindData(key));
    }
}
