/*
 * Two-state switch built from two child buttons: OnButton is visible while the state is on and
 * OffButton while it is off, and a click on either flips the state. Toggle shows the matching
 * button, passes the state to follower switches, posts an optional notification, sends
 * functionName to the listed objects and optionally saves the state. Start subscribes to both
 * buttons and picks the first state from a saved key, from a PushNotifier's notification setting,
 * or from startToggled.
 */
using UnityEngine;
using System;
using System.Collections;
using pririto.plugins;

public class ToggleableButton : MonoBehaviour
{
    [SerializeField]
    string functionName = string.Empty;
    [SerializeField]
    string notificationName = string.Empty;
    [SerializeField]
    ButtonClickedEvent OnButton;
    [SerializeField]
    ButtonClickedEvent OffButton;
    [SerializeField]
    ToggleableButton[] followers;
    [SerializeField]
    bool startToggled;
    [SerializeField]
    GameObject[] objectsToNotify;
    [SerializeField]
    bool isSavedState;
    [SerializeField]
    string savedStateKey = string.Empty;

    bool isInitialized;

    void Start()
    {
        OnButton.ButtonClicked += HandleOnButtonClicked;
        OffButton.ButtonClicked += HandleOffButtonClicked;

        if (isSavedState && !string.IsNullOrEmpty(savedStateKey))
        {
            // A missing key reads as 1, so a saved switch starts on.
            Toggle(PlayerPrefs.GetInt(savedStateKey, 1) != 0);
            isInitialized = true;
        }
        else
        {
            PushNotifier notifier = GetComponent<PushNotifier>();

            if (null != notifier && !isInitialized)
            {
                bool isOn = LocalNotificationsPlugin.IsNotificationEnabled(notifier.PushType);

                // For the All type the shown state comes from AllOn and is set without Toggle, so
                // followers, notifications and listed objects are not told.
                if (notifier.PushType == NotificationType.All)
                {
                    // Special Case.
                    isOn = LocalNotificationsPlugin.AllOn();
                    PrivateSetOn(isOn);
                    isInitialized = true;
                }
                else
                {
                    Toggle(isOn);
                    isInitialized = true;
                }
            }
            else
            {
                if (!isInitialized)
                {
                    Toggle(startToggled);
                }
            }
        }
    }
    
    /// <summary>
    /// Changes only which button is visible, with no propagation and no saving.
    /// </summary>
    void PrivateSetOn(bool isOn) {
        NGUITools.SetActive(OnButton.gameObject, isOn);
        NGUITools.SetActive(OffButton.gameObject, !isOn);		
    }

    public void Toggle(bool isOn)
    {        
        NGUITools.SetActive(OnButton.gameObject, isOn);
        NGUITools.SetActive(OffButton.gameObject, !isOn);

        // Followers run their own Toggle, so their followers, notifications and saved keys update
        // too.
        foreach (ToggleableButton follower in followers)
        {
            follower.Toggle(isOn);
        }

        if (notificationName != string.Empty)
        {
            // Listeners get the state under the key "state" in a Hashtable; the sender is null.
            NotificationCenter.DefaultCenter.PostNotification(null, notificationName,
                new System.Collections.Hashtable { { "state", isOn } });
        }

        foreach (GameObject target in objectsToNotify)
        {
            // DontRequireReceiver keeps objects without a matching method from raising an error.
            target.SendMessage(functionName, isOn, SendMessageOptions.DontRequireReceiver);
        }

        if (isSavedState && !string.IsNullOrEmpty(savedStateKey))
        {
            PlayerPrefs.SetInt(savedStateKey, isOn ? 1 : 0);
        }
    }

    /// <summary>
    /// The On button is shown while the switch is on, so clicking it turns the switch off; the Off
    /// button does the opposite.
    /// </summary>
    void HandleOnButtonClicked(object sender, EventArgs e)
    {
        Toggle(false);
    }

    void HandleOffButtonClicked(object sender, EventArgs e)
    {
        Toggle(true);
    }
}
