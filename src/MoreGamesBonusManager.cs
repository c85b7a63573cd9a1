/*
 * Tracks how many games from the installed-apps plugin's check list are on the device and turns
 * that into a credit bonus, behind a once-per-day collect gate. Refresh and the coroutine
 * RefreshSlowly ask the plugin for installed packages and reset the static counters. They count
 * each installed package at amountPerInstall credits, then raise refreshRatio so listeners can
 * read BonusRatioString and GamesInstalledRatio. CanCollect compares the player's stored last
 * collect time with collectInterval, and AwardPlayer pays out totalBonus. The counters and the
 * package map are static and shared by every caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using pririto.plugins;

public class MoreGamesBonusManager : MonoBehaviour
{
    private const string old_can_show_key = "CanShowBonusBonus";

    /// <summary>
    /// Raised after each refresh finishes counting, and also when there is nothing to check;
    /// subscribers re-read the static ratio properties.
    /// </summary>
    public delegate void RefreshBonusRatio();
    static public event RefreshBonusRatio refreshRatio;

    static private int totalBonus = 0;
    static private int totalPossible = 0;

    static private int gamesInstalled = 0;
    static private int gamesPossible = 0;

    /// <summary>
    /// Credits per installed game, which also sets the possible total: for example, 4 packages give
    /// a possible $40.
    /// </summary>
    static public int amountPerInstall = 10;

    static private Dictionary<string, bool> installedPackages = null;
    
    static public string BonusRatioString
    {
        // Example: 2 of 4 games installed at 10 each reads $20 / $40.
        get { return "$" + totalBonus + " / $" + totalPossible; }
    }

    static public string GamesInstalledRatio
    {
        get { return (gamesInstalled.ToString() + " / " + gamesPossible.ToString()); }
    }

    static public bool AllInstalled
    {
        get
        {
            // With nothing to check, the result is false instead of a division by zero.
            if (gamesPossible == 0)
                return false;
            else
                return ((float)gamesInstalled / (float)gamesPossible >= 1);
        }
    }

    public static bool hasCollectLoginBonus;
    
    /// <summary>
    /// When true, ShowNetworkBonus opens nothing.
    /// </summary>
    public const double collectInterval = 86400; // 1 day in seconds

    static public Dictionary<string, bool> InstalledPackages
    {
        get
        {
            return installedPackages;
        }
        set
        {
            installedPackages = value;
        }
    }

    static public bool CanShowMoreGames
    {
        get
        {
            if (!FeatureLocker.IsFeatureUnlocked("BONUS BONUS",5))
                return false;
            return true;
        }
    }

    /// <summary>
    /// True once more than collectInterval seconds have passed since the player's stored last
    /// collect time, and only while the BONUS BONUS feature is unlocked. Setting it false stamps
    /// the current UTC time and saves; setting it true does nothing beyond the key cleanup.
    /// </summary>
    static public bool CanCollect
    {
        get
        {
            if (!CanShowMoreGames)
                return false;

            DeleteOldKey();
            TimeSpan elapse = System.DateTime.UtcNow - App.Player.Properties.last_more_games_bonus;
            return elapse.TotalSeconds > collectInterval;
        }
        set
        {
            DeleteOldKey();
            if (!value)
            {
                App.Player.Properties.last_more_games_bonus = System.DateTime.UtcNow;
                App.Player.SaveState();
            }
        }
    }

    static public   int TotalBonus
    {
        get{return totalBonus;}
    }

    static public int GetTotalBonus()
    {
        return totalBonus;
    }

    /// <summary>
    /// Removes the PlayerPrefs entry named by old_can_show_key if present; the collect gate reads
    /// the player properties instead.
    /// </summary>
    private static void DeleteOldKey()
    {
        if (PlayerPrefs.HasKey(old_can_show_key))
            PlayerPrefs.DeleteKey(old_can_show_key);
    }
    
    static private MoreGamesBonusManager mInstance = null;
    /// <summary>
    /// Found in the scene on first access and cached; stays null if no instance exists.
    /// </summary>
    static public MoreGamesBonusManager Instance
    {
        get
        {
            if ( mInstance == null )
            {
                mInstance = FindObjectOfType<MoreGamesBonusManager>();
            }
            return mInstance;
        }
    }

    void Start()
    {
        if (MonoSingleton<GameOfTheWeek>.Instance == null)
        {
            Debug.LogError("MoreGamesBonusManager : Cannot create an instance of GameofTheWeek Monosinglenton-selfgenerating");
        }    
    }

    public void OpportuneRefresh()
    {
        // Stops any running RefreshSlowly before starting a new one, so only one coroutine writes
        // the shared counters at a time.
        StopAllCoroutines();
        DelayedRefresh();
    }

    void DelayedRefresh()
    {
        StartCoroutine(RefreshSlowly(string.Empty));
    }

    void OnApplicationPause(bool pauseState)
    {
        // pauseState false means the app has resumed, and installed apps may have changed
        // meanwhile.
        if (!pauseState)
        {
            OpportuneRefresh();
        }
    }

    /// <summary>
    /// Counts everything in a single frame. Here totalPossible and gamesPossible come from the size
    /// of the map returned by the plugin.
    /// </summary>
    public void Refresh(string messageFromNative = "")
    {
        if (messageFromNative != string.Empty)
        {
            Debug.Log("NETWORKBONUSMANAGER REFRESH FROM NATIVE!");
        }
        RefreshPackages();
        gamesInstalled = 0;
        totalBonus = 0;
        totalPossible = InstalledPackages.Count * amountPerInstall;
        gamesPossible = InstalledPackages.Count;

        if (InstalledAppsPlugin.PackagesToCheck.Length <= 0 &&
            InstalledAppsPlugin.StringPackagesToCheck.Length <= 0)
        {
            if (refreshRatio != null)
                refreshRatio();
            return;
        }

        for (int i = 0; i < InstalledAppsPlugin.PackagesToCheck.Length; i++)
        {
            bool isInstalled = false;
            if (InstalledAppsPlugin.PackagesToCheck.Length > 0)
            {
                // The map must hold every checked package name, because the dictionary indexer
                // throws on a missing key.
                isInstalled = InstalledPackages[InstalledAppsPlugin.PackagesToCheck[i].GetPackageName ()];
            }
            else
            {
                isInstalled = InstalledPackages[InstalledAppsPlugin.StringPackagesToCheck[i]];
            }
            if (isInstalled)
            {
                gamesInstalled++;
                totalBonus += amountPerInstall;
            }
        }
        
        if (refreshRatio != null)
            refreshRatio();
    }

    /// <summary>
    /// The same count as Refresh, spread over frames by waiting for end of frame after each
    /// package. Here totalPossible uses the check list's length.
    /// </summary>
    public IEnumerator RefreshSlowly(string messageFromNative = "")
    {
        if (messageFromNative != string.Empty)
        {
            Debug.Log("NETWORKBONUSMANAGER REFRESHSLOWLY FROM NATIVE!");
        }
        RefreshPackages();
        gamesInstalled = 0;
        totalBonus = 0;
        totalPossible = InstalledAppsPlugin.PackagesToCheck.Length * amountPerInstall;
        gamesPossible = InstalledPackages.Count;

        if(InstalledAppsPlugin.PackagesToCheck.Length <= 0 &&
            InstalledAppsPlugin.StringPackagesToCheck.Length <= 0){
                if (refreshRatio != null)
                    refreshRatio();
                // yield return null only pauses one frame. Execution then continues into the loop,
                // which runs zero times for an empty list, and refreshRatio is raised again at the
                // end.
                yield return null;
        }

        for (int i = 0; i < InstalledAppsPlugin.PackagesToCheck.Length; i++)
        {
            bool isInstalled = false;
            if (InstalledAppsPlugin.PackagesToCheck.Length > 0)
            {
                isInstalled = InstalledPackages[InstalledAppsPlugin.PackagesToCheck[i].GetPackageName ()];
                yield return new WaitForEndOfFrame();
            }
            else
            {
                isInstalled = InstalledPackages[InstalledAppsPlugin.StringPackagesToCheck[i]];
                yield return new WaitForEndOfFrame();
            }
            if (isInstalled)
            {
                gamesInstalled++;
                totalBonus += amountPerInstall;
            }
        }

        if (refreshRatio != null)
            refreshRatio();
        yield return null;
    }

    public void RefreshPackages()
    {
        InstalledPackages = InstalledAppsPlugin.GetInstalledApps(InstalledAppsPlugin.PackagesToCheck);
    }

    /// <summary>
    /// Pays the bonus from the last refresh; it neither checks nor updates CanCollect, which
    /// callers handle.
    /// </summary>
    static public void AwardPlayer()
    {
        Debug.Log("Awarding player " + totalBonus + " credits for " + gamesInstalled + " installations.");
        App.Player.AddCredits(totalBonus);
        NotificationCenter.DefaultCenter.PostNotification(null, "UpdatePlayerStats");
    }

    public void ShowNetworkBonus()
    {
        if (!hasCollectLoginBonus)
        {
            ConnectionlessPopupManager.EnableWindow<BonusCollectPopUp>(0, true);
        }
    }

    public void ShowNetworkBonusPrompt()
    {
        if(CanShowMoreGames)
            ConnectionlessPopupManager.EnableWindow<MoreGamesPopup>(1, true);
    }
    bool increaseBonusClicked = false;
    /// <summary>
    /// Simulates a click on the object tagged MoreGamesButton by sending it OnClick. When called
    /// from the bonus popup it records that, so ReturnToLobby reopens the bonus popup once and
    /// clears the flag.
    /// </summary>
    public void GoIncreaseBonus(bool fromBonusPopup = true)
    {
        if(fromBonusPopup)
            increaseBonusClicked = true;
        GameObject obj = GameObject.FindGameObjectWithTag("MoreGamesButton");
        if (obj != null)
            obj.SendMessage("OnClick");
    }
    public void ReturnToLobby()
    {
        if(increaseBonusClicked){
            ShowNetworkBonus();
            increaseBonusClicked = false;
        }
    }
}
