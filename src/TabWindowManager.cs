/*
 * Shows the selected tab window and hides the previously selected one, keeping any matching
 * checkboxes in step. Tab 0 is selected on start and whenever the object is disabled.
 */
using UnityEngine;

public class TabWindowManager : MonoBehaviour
{
    [SerializeField]
    GameObject[] tabWindows;
    [SerializeField]
    UICheckbox[] checkBox;    
    
    /// <summary>
    /// -1 means no tab is shown yet, so the first selection hides nothing.
    /// </summary>
    int prevTab = -1;

    void Start()
    {
        TabSelected(0);
        prevTab = 0;
    }
    
    void OnDisable()
    {
        TabSelected(0);
    }
    
    public void TabSelected(int index)
    {
        // Selecting the tab that is already shown does nothing.
        if (prevTab != index)
        {
            if (prevTab >= 0)
            {
                NGUITools.SetActive(tabWindows[prevTab], false);
                // The checkbox array may be shorter than the window array or hold nulls; those
                // tabs simply have no checkbox.
                if (checkBox.Length > prevTab && checkBox[prevTab] != null)
                {
                    checkBox[prevTab].isChecked = false;
                }
            }

            prevTab = index;
            NGUITools.SetActive(tabWindows[index], true);
            if (checkBox.Length > prevTab && checkBox[index] != null)
            {
                checkBox[index].isChecked = true;
            }            
        }
    }
}
