/*
 * Reports whether a scene counts as loaded by scanning the active AdditiveSceneRoot objects for
 * one whose SceneName equals the given name exactly.
 */
using UnityEngine;

public class LevelLoadedManager : MonoSingletonSelfGenerating<LevelLoadedManager> 
{
    public bool isLevelLoaded(string level)
    {
        AdditiveSceneRoot[] ars = FindObjectsOfType<AdditiveSceneRoot>();
        foreach (AdditiveSceneRoot ar in ars) {
            if (ar.SceneName == level) {
                return true;
            }
        }
        return false;
    }
}
