/*
 * Shows or hides its object depending on whether FeatureLocker's player level has reached the
 * unlock level of the feature named featureName. Awake subscribes FeatureCheck to FeatureLocker's
 * check event. Each initializing check re-reads the feature's settings, and once unlocked the
 * object stops listening. Features with launchOptions also subscribe LaunchFeature, which clicks a
 * child LoadSceneButton or sends OnClick down the hierarchy, then unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeatureCreeper : MonoBehaviour
{
    public bool hidesInstead = false;
    [HideInInspector] public string featureName = string.Empty;
    private int unlockLevel = 0;
    private bool launchOptions = false;
    
    private bool alreadyUnlocked = false;
    private bool isReady = false;

    private LoadSceneButton loadSceneButton;

    void Awake()
    {
        RegisterCheck();
    }

    void Start()
    {
        LoadSceneButton[] lbs = transform.GetComponentsInChildren<LoadSceneButton>(true);
        if(lbs.Length > 0)
        {
            loadSceneButton = lbs[0];
        }

        // OnEnable runs before Start and has already called SetUp, so this repeats the check only
        // for level-0 features.
        if(unlockLevel == 0)
        {
            FeatureCheck(true);
        }

        // A launch request still pending in FeatureLocker.featureToLaunch is acted on once this
        // object starts.
        if(FeatureLocker.featureToLaunch != string.Empty)
        {
            LaunchFeature(FeatureLocker.featureToLaunch);
        }
    }

    void OnEnable()
    {
        FeatureCheck(true);
    }

    void OnDestroy()
    {
        UnregisterCheck();
        UnregisterLaunch();
    }

    private void RegisterCheck()
    {
        FeatureLocker.CheckFeatureCreepers += FeatureCheck;
    }

    private void RegisterLaunch()
    {
        FeatureLocker.LaunchFeatureCreepers += LaunchFeature;
        FeatureLocker.Instance.RegisteredLaunchCreeps.Add(this);
    }

    private void UnregisterCheck()
    {
        FeatureLocker.CheckFeatureCreepers -= FeatureCheck;
    }

    private void UnregisterLaunch()
    {
        FeatureLocker.LaunchFeatureCreepers -= LaunchFeature;
        if(FeatureLocker.Instance != null)
        {
            FeatureLocker.Instance.RegisteredLaunchCreeps.Remove(this);
        }
    }

    private void SetUp(FeatureLocker.LockedFeature feature)
    {
        // With no matching feature, the component is destroyed. CheckLock still runs afterwards in
        // this call, because Destroy takes effect later.
        if (feature == null)
        {
            UnregisterLaunch();
            Destroy(this);
            return;
        }

        unlockLevel = feature.unlockLevel;
        launchOptions = feature.launchOptions;
        if (launchOptions)
        {
            RegisterLaunch();
        }
    }

    private void FeatureCheck(bool init = false)
    {
        if(init)
        {
            SetUp(FeatureLocker.Instance.GetFeatureFromName(featureName));
        }

        CheckLock();
    }

    public string GetFeatureName()
    {
        return featureName;
    }

    public void LaunchFeature(string launchName)
    {
        if(launchOptions && launchName == featureName)
        {
            if(loadSceneButton != null)
            {
                loadSceneButton.OnClick();
            }
            else
            {
                RecurisivelySendMessage(transform);
            }

            // Clears the pending request so later starts do not launch it again.
            FeatureLocker.featureToLaunch = string.Empty;
            UnregisterLaunch();
        }
    }

    private void RecurisivelySendMessage(Transform t)
    {
        t.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        if (t.childCount > 0)
        {
            foreach (Transform child in t)
            {
                RecurisivelySendMessage(child);
            }
        }

    }

    void CheckLock()
    {
        // Once unlocked, the state is never recomputed.
        if (alreadyUnlocked) return;

        if (FeatureLocker.Instance.PlayerLevel >= unlockLevel)
        {
            alreadyUnlocked = true;
            UnregisterCheck();
            // When unlocked, the object is active, or inactive if hidesInstead is set; the locked
            // branch does the reverse.
            NGUITools.SetActive(gameObject, !hidesInstead ? true : false);
        }
        else
        {
            NGUITools.SetActive(gameObject, !hidesInstead ? false : true);
        }
    }
}
