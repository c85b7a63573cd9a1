/*
 * Posts an EnableLoadButton notification to the default center when destroyed.
 */
using UnityEngine;

public class AdditiveSceneRoot : MonoBehaviour
{
	public string SceneName;

    void OnDestroy()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "EnableLoadButton");
    }
}
