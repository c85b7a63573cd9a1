/*
 * Facebook login button that stays visible only while the plugin reports "task_login" as its
 * available task. It rechecks when enabled and on each pause change, and performs that task on
 * click.
 */
using UnityEngine;
using pririto.plugins;

public class ConnectToFacebook : MonoBehaviour
{
    public ConnectToFacebook() {
    }
    
    void OnEnable()
    {
        DisableButton();
    }
    
    void OnApplicationPause(bool pause)
    {
        DisableButton();
    }

    void OnClick()
    {
        // Checked again on click, since the available task may have changed while the button was
        // shown.
        if (FacebookPlugin.AvailableTask == "task_login")
        {
            FacebookPlugin.PerformTask();
        }
    }
    
    void DisableButton()
    {
        if (FacebookPlugin.AvailableTask != "task_login")
        {
            NGUITools.SetActive(gameObject, false);
        }
    }
}
