/*
 * Fills a grid with one MoreGamesItem per package in the plugin's check list and opens the
 * matching app when an item is clicked. On the first enable with a non-empty list it instantiates
 * a fixed pool of moreGameSize items. Every enable and every OnDataReady notification then rebinds
 * the pool to the list and marks each item installed or not, from
 * MoreGamesBonusManager.InstalledPackages.
 */
using UnityEngine;
using System.Collections.Generic;

using pririto.plugins;

public class MoreGamesPopup : MonoBehaviour
{
    [SerializeField]
    UIGrid moreGamesGrid;

    [SerializeField]
    GameObject moreGamesItemPrefab;

    /// <summary>
    /// Pool size: packages beyond this count get no item.
    /// </summary>
    private int moreGameSize = 10;

    private List<MoreGamesItem> itemsToGenerate;

    [HideInInspector]
    public bool showFromBonusCollect;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "MoreGamesItemClick");

        NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
    }

    void OnEnable()
    {
        if (InstalledAppsPlugin.PackagesToCheck.Length <= 0)
            return;

        // Items are built once and reused across enables.
        if (itemsToGenerate == null)
        {
            CreateMoreGameItems();
        }
        RefreshItems();
    }

    void OnDataReady()
    {
        RefreshItems();
    }

    void CreateMoreGameItems()
    {
        itemsToGenerate = new List<MoreGamesItem>();
        for (int i = 0; i < moreGameSize; i++)
        {
            GameObject item = Instantiate(moreGamesItemPrefab) as GameObject;
            // Pads single digits with a zero, so i = 3 gives MoreGamesItem03.
            item.name = "MoreGamesItem" + (i < 10 ? "0" : string.Empty) + i.ToString();
            item.transform.parent = moreGamesGrid.transform;
            item.transform.localPosition = new Vector3(0, 0, -10);
            item.transform.localScale = new Vector3(1, 1, 1);
            moreGamesGrid.repositionNow = true;
            MoreGamesItem gameItem = item.GetComponent<MoreGamesItem>();
            if (gameItem != null)
            {
                itemsToGenerate.Add(gameItem);
            }
        }
    }

    void MoreGamesItemClick(Notification n)
    {
        string packageName = (string)n.data["packageName"];
        // Opens the clicked package, passing a referral query string to the plugin.
        InstalledAppsPlugin.OpenApp(packageName, "utm_source=networkbonus");
    }

    void RefreshItems()
    {
        for (int i = 0; i < itemsToGenerate.Count; i++)
        {
            itemsToGenerate[i].gameObject.SetActive(true);
            // Items past the list length are hidden. Each visible item is rebound, which also
            // resets its click guard.
            if (i < InstalledAppsPlugin.PackagesToCheck.Length)
            {
                itemsToGenerate[i].SetParams(
                    InstalledAppsPlugin.PackagesToCheck[i].GetGameName (), 
                    InstalledAppsPlugin.PackagesToCheck[i].GetPackageName (),
                    InstalledAppsPlugin.PackagesToCheck[i].GetAssetName ()                    
                   );
                // Packages missing from the installed map count as not installed.
                itemsToGenerate[i].CheckInstallation(MoreGamesBonusManager.InstalledPackages.ContainsKey(InstalledAppsPlugin.PackagesToCheck[i].GetPackageName()) ? MoreGamesBonusManager.InstalledPackages[InstalledAppsPlugin.PackagesToCheck[i].GetPackageName()] : false);
            }
            else
            {
                itemsToGenerate[i].gameObject.SetActive(false);
            }
        }
    }

    void ClosePopup()
    {
        // When opened from the bonus collect popup, closing returns to that popup once and clears
        // the flag.
        if (showFromBonusCollect)
        {
            showFromBonusCollect = false;
            ConnectionlessPopupManager.EnableWindow<BonusCollectPopUp>();
        }
    }
}
