// Stand-in for GoKit's Go: runs tweens on the host's frame loop from a driver object made on
// first use.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour
{
    static Go driver;

    readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();

    /// <summary>Starts a tween of the target's properties over duration seconds of scaled time.</summary>
    public static void to(object target, float duration, GoTweenConfig config)
    {
        if (!driver)
        {
            GameObject owner = new GameObject("GoKit");
            DontDestroyOnLoad(owner);
            driver = owner.AddComponent<Go>();
        }
        driver.tweens.Add(new GoTween(target, duration, config));
    }

    /// <summary>A tween whose callback or property throws is logged and dropped.</summary>
    void Update()
    {
        foreach (AbstractGoTween tween in tweens.ToArray())
        {
            bool running;
            try
            {
                running = tween.update(Time.deltaTime);
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in a GoKit tween\n" + e.StackTrace);
                running = false;
            }
            if (!running)
            {
                tweens.Remove(tween);
            }
        }
    }
}
