/*
 * On company devices, and unless DontShow has turned it off, loads the scripted debug panel prefab
 * two seconds after Start and adds it as a child; otherwise the object destroys itself. The wait
 * end is static, so LoadInstantly can end a pending wait early.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This __merely__ adds the tweak panel controller to the root of the player layer
/// </summary>
public class ScriptedDebugPanelInstantiator : MonoBehaviour 
{
    static float loadAtTime = 0;

    private void Start()
    {
        // Resets the static wait so an earlier LoadInstantly call does not carry over.
        loadAtTime = 0;

        // Should not install scripted panel
        if (!AllowedDevices.CompanyDevice() || dontShow)
        {
            Destroy(gameObject);
            return;
        }

        StartCoroutine(Load(2));
    }

    private IEnumerator Load(float delayTime)
    {
        loadAtTime = Time.time + delayTime;

        // Polling the static time each frame lets LoadInstantly cut the wait short by setting it
        // to zero.
        while (Time.time < loadAtTime)
            yield return null;

        GameObject tweakPanelPrefab = Resources.Load("Prefabs/DebugTweakPanel/Scripted/ScriptedDebugPanel", typeof(GameObject)) as GameObject;
        if(!tweakPanelPrefab)
        {
            Debug.LogError("ScriptedDebugPanel could not be found. Unity free is untested", gameObject);
            yield break;
        }

        GameObject go = NGUITools.AddChild(gameObject, tweakPanelPrefab);
    }

    public static void LoadInstantly()
    {
        loadAtTime = 0;
    }

    /// <summary>
    /// Static, so the choice also stops instances created later.
    /// </summary>
    static bool dontShow = false;
    public void DontShow(bool state)
    {
        dontShow = state;
        if (state)
            transform.DestroyChildren();
    }
}
