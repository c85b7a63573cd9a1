using System;
using System.Collections;
using UnityEngine;

// <summary>
// NGUI based UIEgg
// </summary>
public class UIEgg : MonoBehaviour 
{
    public GameObject fullEgg;
    public GameObject crackEgg;
    public GameObject emptyNest;

    public GameObject creditIcon;
    public UILabel creditLabel; 
    
    public ParticleSystem eggShells;
	
	public UILabel eggTimer;
    public GameObject toolTip;
    
    bool isCracked, isOpen, isReady, isEmpty;

    /// <summary>
    /// Counter starts at 1, so the first check runs on frame 30; after that it restarts from 0.
    /// </summary>
    int id, currentFrame = 1, frameSkipper = 30;
    DateTime hatchDate;
    UIEggTable mEggTable;
    GameObject mEggTableObject;

    public bool getIsCracked
    {
        get { return isCracked; }
    }

    // Use this for initialization
    void Start()
    {
        Reset();
    }

    // Update is called once per frame
    void Update()
    {
        //frame skipper to update Time only
        if (!isReady || isCracked)
        {
            return;
        }

        currentFrame++;
        if (currentFrame % frameSkipper == 0)
        {
            CheckExpiration();
            updateTimerLabel();
            currentFrame = 0;
        }
    }

    /// <summary>
    /// Updates the timer label.
    /// </summary>
    void updateTimerLabel()
    {
        //getting TimeSpan for hatchDate
        TimeSpan span = DateTime.UtcNow - hatchDate;
        Double spanDouble = span.TotalSeconds;
        if (spanDouble < 0) //if negative, doesn't hatch yet
        {
            TimeSpan t;
            t = hatchDate - DateTime.UtcNow;

            // Whole hours including days, though shown only under one day, e.g. 3 h 5 min gives
            // "3: 5: 0" without zero padding.
            string hour = ((t.Days * 24) + t.Hours).ToString();

            if (t.Days > 0)
            {
                string endTag = " Days";
                if (t.Days == 1)
                {
                    endTag = " Day";
                }
                eggTimer.text = t.Days.ToString() + endTag;
            }
            else
            {
                // 00:59:59
                eggTimer.text = hour + ": " + t.Minutes.ToString() + ": " + t.Seconds.ToString();
            }
        }
        else //if positive, ready to hatch!
        {
            //text ready to hatch!
            eggTimer.text = Localization.Localize("egg_ready_to_hatch");
        }
    }

    /// <summary>
    /// Processes the click.
    /// </summary>
    void ProcessClick()
    {
        // A cracked egg opens only once, since CrackOpen sets isEmpty.
        if (isCracked && !isEmpty) //if egg is cracked, open it
        {
            CrackOpen();
        }
        else //if egg not cracked yet, show tooltip
        {
            if (!UIEggTable.Instance.toolTip.activeSelf)
            {
                NGUITools.SetActive( UIEggTable.Instance.toolTip, true);
            }
            return;

        }
    }

    /// <summary>
    /// Setup the egg
    /// </summary>
    public void Setup(UIEggTable eggTable, int Id, DateTime expDate)
    {
        mEggTable = eggTable;
        mEggTableObject = eggTable.gameObject;

        id = Id;
        hatchDate = expDate;
        
        isReady = true;
        
        CheckExpiration();
    }


    /// <summary>
    /// cracks egg open
    /// </summary>
    public void CrackOpen()
    {
        isEmpty = true;

        // The egg is removed from the player and the save written before any effect plays, so
        // closing the popup early cannot pay twice.
        mEggTable.Player.Properties.RemoveEgg(id);

        int amt = getRewardAmount();
        
        mEggTable.Player.AddCredits(amt);
        mEggTable.Player.SaveState();
        // update Credit display
        mEggTable.renderCredits(App.Player.credits.ToString(SlotsLiteGame.numberFormat));
        
        creditLabel.text = "+" + amt.ToString();
        NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");

        App.Tracker.track(Events.EGG_CREDITS, "Amount", amt);

		// The shell effect plays only while the cracked sprite is visible.
		if (crackEgg.activeSelf)
		{
			StartCoroutine(EggBreakEffect(5));
		}
    }
    
    /// <summary>
    /// Gets a credit reward amount for player.
    /// </summary>
    public int getRewardAmount()
    {
        // Random.value includes both ends, so 0.2 counts as the large reward: about 20 percent
        // give 6000, the rest 1200.
        float rand = UnityEngine.Random.value; //gets between 0.0 ~ 1.0

        // subject to change by number formula
        if (rand <= 0.2f) 
        {
            return 6000;
        }
        else 
        {
            return 1200;
        }
    }


    /// <summary>
    /// Check expiration of the egg. Will enable the full egg or the cracked egg if the date is up
    /// </summary>
    public void CheckExpiration()
    {
        //set full egg active only if hatchdate is in the future
        fullEgg.SetActive(DateTime.Compare(DateTime.UtcNow, hatchDate) > 0 ? false : true);
        //set cracked egg active only if hatchdate is in the past
        crackEgg.SetActive(DateTime.Compare(DateTime.UtcNow, hatchDate) > 0 ? true : false);
        //if cracked egg is active, set isCracked to True
        isCracked = crackEgg.activeSelf;
    }
    
    /// <summary>
    /// Reset the game object after an egg is opened or when something want the Egg's game object is enabled or disabled.
    /// </summary>
    public void Reset()
    {
        creditLabel.gameObject.SetActive(false);
        fullEgg.SetActive(false);
        crackEgg.SetActive(false);
        emptyNest.SetActive(false);
        creditIcon.SetActive(false);
        isCracked = false;
        isEmpty = false;
    }

    /// <summary>
    /// destroyDelay is not read in this method.
    /// </summary>
    IEnumerator EggBreakEffect(float destroyDelay)
    {
        eggShells.Play();

        yield return new WaitForSeconds(0.1f);

        crackEgg.SetActive(false);
        emptyNest.SetActive(true);

        creditIcon.gameObject.SetActive(true);
        creditLabel.gameObject.SetActive(true);

        mEggTable.RenderEggAmountLabel();

        // Text to Egg hatched
        eggTimer.text = Localization.Localize("egg_hatched");
    }
}
