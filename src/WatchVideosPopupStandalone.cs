/*
 * Declares a singleton component whose OnEnable does nothing.
 */
using UnityEngine;

public class WatchVideosPopupStandalone : MonoSingleton<WatchVideosPopupStandalone>
{
    private void OnEnable()
    {
    }
}
