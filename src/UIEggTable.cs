using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup listing the player's eggs: it keeps one UIEgg per stored egg and sizes the scroll panel to
/// their count.
/// </summary>
public class UIEggTable : MonoBehaviour
{
    public UIDraggablePanel dragPanel;
    bool dragPanelHasBeenOffset = false;
    public UILabel eggCountLabel;
    public UISprite noEggsArrow;
    public UILabel creditsLabel;
    
    public GameObject scrollbarSlider;
    public GameObject scrollbar;
    public GameObject toolTip;
    public UIEggNotification EggNotification;
    public GameObject eggPrefab;
    public UICenterOnChild centerOnChild;
    public UIGrid eggGrid;
    public UIEggTable eggTable;

    bool isReady;
    public int serverAmount = 4;

    int totalCracked;
    List<UIEgg> eggList = new List<UIEgg>(0); // Whole egg list

    int helpClicked = 0;
    static UIEggTable eggManager;

    Player player;

    /// <summary>
    /// Found by scene search on first use and cached; stays null when no table exists.
    /// </summary>
    public static UIEggTable Instance
    {
        get
        {
            if (eggManager == null)
                eggManager = FindObjectOfType(typeof(UIEggTable)) as UIEggTable;
            return eggManager;
        }
    }

    public Player Player { get { return player; } }
    
    // Use this for initialization
    void Awake()
    {
        helpClicked = 0;

        // The inspector value, or else this object, is passed to every egg's Setup, so eggs report
        // back through it.
        if (eggTable == null) eggTable = transform.GetComponent<UIEggTable>();
        if (eggGrid == null)
        {
            eggGrid = transform.GetComponent<UIGrid>();
            eggGrid.sorted = true;


        }
    }




    void Reposition()
    {
        eggGrid.Reposition(false);
    }

    public void CheckEggs()
    {
        totalCracked = 0;

        int crackEggCount = 0;
        int fullEggCount = 0;
        foreach (UIEgg e in eggList)
        {
            if (e.crackEgg.activeSelf)
                crackEggCount++;

            if (e.fullEgg.activeSelf)
                fullEggCount++;
        }

        // Six eggs or fewer fit without scrolling, so the panel and scrollbar are locked; seven or
        // more enable horizontal dragging.
        if (fullEggCount + crackEggCount < 7)
        {
            dragPanel.scale = new Vector3(0, 0, 0);
			dragPanel.transform.localPosition = new Vector3(-30, 0, 0);
            scrollbar.SetActive(false);
            scrollbarSlider.SetActive(false);
        }
        else
        {
            dragPanel.scale = new Vector3(1, 0, 0);
            scrollbar.SetActive(true);
            scrollbarSlider.SetActive(true);
        }

		// there must be a better way to do this
		//  but this is necessary, well until the egg table gets changed
        Invoke("Reposition", .25f);
    }

    void OnEnable()
    {
        Debug.Log(eggList.Count);
        Debug.Log(transform.GetChildCount());
        Debug.Log(serverAmount);

        Refresh();
        RenderEggAmountLabel();

        CheckEggs();
        renderCredits(App.Player.credits.ToString(SlotsLiteGame.numberFormat));
    }

    void OnDisable()
    {
        // Egg visuals are cleared on close so the next Refresh sets them up from current data.
        ResetEggs();

        EggNotification.RefreshNotification();
    }


    void GiveEgg()
    {
        Debug.Log("give egg");
        player.Properties.AddEgg();

        ResetEggs();
        Refresh();
        Reposition();
    }

    /// <summary>
    /// New eggs start inactive; Refresh activates them when it assigns data.
    /// </summary>
    void CreateEggs(int num)
    {
        Debug.Log("Creating " + num + " coupons");
        for(int i = 0; i < num; i++)
        {
            GameObject egg = NGUITools.AddChild(gameObject, eggPrefab);
            UIEgg ue = egg.GetComponent<UIEgg>();
            egg.transform.localScale = new Vector3(0.68f, 0.68f, 1);
            this.eggList.Add(ue);
            egg.SetActive(false);
            
        }

        Refresh();
    }

    public void Refresh()
    {
        player = App.Player;

        Dictionary<int, DateTime>.Enumerator ie = player.Properties.Eggs.GetEnumerator();
        // The stored egg count is the target number of egg objects.
        serverAmount = player.Properties.Eggs.Count;

        if (eggList.Count > 0)
        {
            // Creating or cleaning calls Refresh again, which then assigns data once the counts
            // match.
            if (eggList.Count < serverAmount)
            {
                int diff = serverAmount - eggList.Count;
                CreateEggs(diff);
                return;
            }

            if (eggList.Count > serverAmount)
            {
                int diff = eggList.Count - serverAmount;
                CleanItems(diff);
                return;
            }

            int eggItteration = 0;

            // Pairs stored eggs with list slots in dictionary order; the counts match here, so the
            // index stays in range.
            while (ie.MoveNext())
            {
                //setting up the coupon (assigning its unique ID and giveaway ID and its expire date and image
                int currentKey = ie.Current.Key;
                DateTime hatchDate = ie.Current.Value;

                //setting up the coupon and its unique UID.
                eggList[eggItteration].Setup(eggTable, currentKey, hatchDate);
                //make coupon visible
                eggList[eggItteration].gameObject.SetActive(true);
                
                eggItteration++;
            }   

            // Centers the scroll only the first time; later refreshes keep the player's position.
            if(dragPanelHasBeenOffset == false)
            {
                //this puts the scroll bar in the middle of the 
                dragPanel.SetDragAmount(-.33f, 0, true);
                dragPanelHasBeenOffset = true;
            }

            //this is to reposition the gameobject containters within the dragPanel
            //has to happen every time this code is run since the gameObjects are enabled as they are created with
            //the prefab
            dragPanel.ResetPosition();
            
            RenderEggAmountLabel();
        }
        else if (eggList.Count != serverAmount)
        {
            //sets up the amount of eggs that the server is going to pass to the client
            CreateEggs(serverAmount);

            if (eggList.Count > 6)
            {
                dragPanel.scale = new Vector3(1, 0, 0);
                scrollbar.SetActive(true);
                scrollbarSlider.SetActive(true);
            }
        }
        else
        {
            //no eggs or tool tip messaging is active when no eggs are present
            eggCountLabel.text = Localization.Localize("no_eggs");
            NGUITools.SetActive(toolTip, true);
            NGUITools.SetActive(noEggsArrow.gameObject, true);
            return;
        }

        UIGrid table = GetComponent<UIGrid>();
        if (table != null) table.repositionNow = true;
    }

    public void renderCredits(string credits)
    {
        creditsLabel.text = credits;
    }

    public void RenderEggAmountLabel()
    {
        int crackEggCount = 0;
        int fullEggCount = 0;
        foreach (UIEgg e in eggList)
        {
            if (e.crackEgg.activeSelf)
                crackEggCount++;

            if (e.fullEgg.activeSelf)
                fullEggCount++;
        }

        if (fullEggCount + crackEggCount > 0)
        {
            // The format gets ready eggs then total eggs, e.g. 2 ready of 5.
            eggCountLabel.text = string.Format(Localization.Localize("eggs_ready"), crackEggCount, fullEggCount + crackEggCount);
            NGUITools.SetActive(noEggsArrow.gameObject, false);
            scrollbarSlider.SetActive(true);
        }
        else
        {
            eggCountLabel.text = Localization.Localize("no_eggs");
            NGUITools.SetActive(toolTip, true);
            NGUITools.SetActive(noEggsArrow.gameObject, true);
            scrollbarSlider.SetActive(false);

            Debug.Log("false");
        }
    }

    public void ResetEggs()
    {        
        if (eggList.Count > 0)
        {
            for (int i = 0; i < eggList.Count; i++)
            {
                eggList[i].Reset();
            }
        }
    }

    /// <summary>
    /// Cleans some items.
    /// </summary>
    public void CleanItems(int num)
    {
        // Removes from the front; data is reassigned to the remaining slots by the Refresh below.
        for (int i = 0; i < num; i++)
        {
            UIEgg UIE = eggList[0];
            eggList.Remove(UIE);
            NGUITools.Destroy(UIE.gameObject);
        }

        // need to call refresh after everything is removed in 
        // order to get the scrollbar right.
        Refresh();
    }

    /// <summary>
    /// Destroy the provided egg Gameobject
    /// </summary>
    public void DestroyImmediate(GameObject egg)
    {
        UIEgg ue = egg.GetComponent<UIEgg>();

        //Removes our UIE instance
        this.eggList.Remove(ue);
        egg.SetActive(false);
        NGUITools.Destroy(egg);

        StartCoroutine(YieldReposition());
    }

    public int GetEggCount()
    {
        return eggList.Count;
    }

    /// <summary>
    /// Destroys the egg.
    /// </summary>
    public IEnumerator DestroyEgg(GameObject egg)
    {
        Debug.Log("Removing egg...");
        UIEgg UIE = egg.GetComponent<UIEgg>();
        // Removed from the list at once so counts exclude it during the 3 s wait before
        // destruction.
        eggList.Remove(UIE);

        yield return new WaitForSeconds(3f);

        NGUITools.Destroy(egg);

        yield return StartCoroutine(YieldReposition());
    }

    /// <summary>
    /// I don't know why but scale scolling gets messed up when deleteing elements from the scroll panel.
    /// this coroutine is made to address that.
    /// </summary>
    private IEnumerator YieldReposition()
    {
        // need to wait to reset scroll bar position.
        yield return new WaitForSeconds(.25f);
        //sets scrollbar position to middle
        dragPanel.SetDragAmount(-.33f, 0, true);
        dragPanel.ResetPosition();
        eggGrid.Reposition(false);
        centerOnChild.Recenter();
    }

    
}
