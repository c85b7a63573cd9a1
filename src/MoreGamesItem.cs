/*
 * Displays one entry of the more-games list: a title, an icon loaded from a local cache or a
 * remote request, and a play or install button coloured by install state. A click posts a
 * MoreGamesItemClick notification with the package name. That happens only after the icon has been
 * applied, and only once until CheckInstallation runs again.
 */
using UnityEngine;
using System.Collections;
using pririto.net;
using System;

public class MoreGamesItem : MonoBehaviour
{
    public UITexture texture;
    public UICarouselDraggableItem MCDraggable;

    public GameObject colliderObject;
    public GameObject playButtonUI;
    public GameObject installButtonUI;

    public UILabel gameTitle;

    public UITexture radialLight;
    public UISprite fluorescent;
    public GameObject comingSoon;

    public Color playColor = Color.green;
    public Color installColor = Color.yellow;

    /// <summary>
    /// Blocks repeated click notifications; CheckInstallation clears it.
    /// </summary>
    private bool hasClicked = false;

    private string packageName;

    private bool registeredEvent = false;
    /// <summary>
    /// Becomes true only when an icon texture is applied, so clicks before then are ignored.
    /// </summary>
    private bool isSetUp = false;

    private int ghostNumber = 0;
    /// <summary>
    /// Set by OnImageLoaded even when the texture is null, which stops further local reloads for
    /// this item.
    /// </summary>
    private bool imageLoaded = false;

    void OnButtonClick(GameObject sender = null)
    {
        Debug.Log("MoreGamesItem - OnButtonClick " + packageName);
        if (!hasClicked && isSetUp)
        {
            hasClicked = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "MoreGamesItemClick", new Hashtable { {"packageName", packageName} });
        }
    }

    public void SetParams(string _gameName, string _packageName, string _assetName)
    {
        SetLabel(_gameName);
        packageName = _packageName;

        LoadAsset(_assetName);
    }

    void LoadAsset(string _assetName)
    {
        string url = "http://cdn.gamestudio.example/network_games/" + _assetName;
        // The same key is used to test for, and to load, the locally cached copy.
        string nameKey = "networkgameicon" + _assetName;

        // With no cached copy, a remote request calls OnImageLoaded when it completes. A cached
        // copy is loaded synchronously, and only once per item.
        if (!ImageRequest.ImageInLocal(nameKey))
        {
            Debug.Log("Loading remote " + nameKey);
            NGUITools.SetActive(comingSoon, false);
            ImageRequest request = new ImageRequest(url, nameKey, OnImageLoaded, false,false,true);
        }
        else
        {
            if (_assetName == null)
            {
                return;
            }
            if (!imageLoaded)
            {
                Debug.Log("Loading local " + nameKey);
                NGUITools.SetActive(comingSoon, false);
                OnImageLoaded(ImageRequest.LoadLocally(url, nameKey));
            }
        }
    }

    void OnImageLoaded(Texture2D t)
    {
        imageLoaded = true;
        // A null texture leaves isSetUp false, so the item stays unclickable.
        if (t == null)
            return;

        if (texture != null)
        {
            texture.mainTexture = t;
            texture.enabled = true;
            isSetUp = true;
        }
        else
        {
            // Counts loaded images that arrive when no texture component is assigned.
            ghostNumber++;
            Debug.LogError("Detected zombie ghost object " + ghostNumber + " time(s), this is OK but potential fix in VPoker as of 09 Mar 2015. Ask Alex/Sam.");
            return;
        }
    }

    public void SetLabel(string gameName)
    {
        // Upper-cases the name, so gameName must not be null.
        gameTitle.text = gameName.ToUpper();
    }

    private void SetColor(bool isInstalled)
    {
        if (radialLight)
        {
            radialLight.color = isInstalled ? playColor : installColor;
        }
        if (fluorescent)
        {
            fluorescent.color = isInstalled ? playColor : installColor;
        }
    }

    public void CheckInstallation(bool isInstalled)
    {
        // Called on each popup refresh, which also re-enables clicking.
        hasClicked = false;
        SetColor(isInstalled);
        NGUITools.SetActive(playButtonUI, isInstalled);
        NGUITools.SetActive(installButtonUI, !isInstalled);
    }
}
