/*
 * Drives one of three linked chests. A click spends a key, reveals a randomly chosen scrap, and
 * then either records a new scrap or pays credits for a duplicate. The static opening flag stops
 * any chest from starting a reveal while another is opening, and a reveal hides the two sibling
 * chests' scraps. currentState records which popup OnEnable must replay. Timed Invoke calls show
 * the slider after 0.8 s, hide all three chests after 3 s and restore them after 4.2 s.
 */
using UnityEngine;
using System.Collections;

public class Chest : MonoBehaviour {

	/// <summary>
	/// Shared by every Chest instance. show sets it and restoreChest clears it, so while it is true
	/// no chest can begin another reveal.
	/// </summary>
	public static bool opening = false;
	
	public enum STATES
	{
		idle,
		showSell,
		showComplete
	}
	
	/// <summary>
	/// OnEnable uses this to replay a pending popup, and each popup path sets it back to idle.
	/// </summary>
	private STATES	currentState; 
	
	//references
	public 	Scrap 			scrap;
	public 	GameObject 		completePopUp;
	public 	GameObject 		popUp;
	public  GameObject      openChest;
    public UILabel completePopUpLabel;
    public UILabel popUpLabel;
	
	
	//dependency prop
	public 	Chest			otherChest1;
	public 	Chest			otherChest2;
	public	UITweener		chestTween;
	public  GameObject      chestSlider;

	/// <summary>
	/// restoreChest does its work only while this is true. OnClick sets it on all three chests, and
	/// restoreChest clears it after one pass.
	/// </summary>
	[HideInInspector] public bool ready = true;
	

	//particles
	public ParticleSystem smoke;
	public ParticleSystem sparkles;


	public void show(bool forward)
	{
		// Any chest already opening blocks this call entirely, including particles and scrap
		// display.
		if( opening )
			return;

		opening = true;
		
		smoke.Play();
		sparkles.Play();

        NGUITools.SetActive(scrap.gameObject, true);
        openChest.SetActive(true);

		scrap.show(forward);
		
		otherChest1.disableClick();
		otherChest2.disableClick();
	}

	void OnEnable()
	{
		
		// Re-enabling resumes whatever OnClick left pending. Idle re-arms the collider and plays
		// the tween backwards, showSell opens the sellback popup at once, and showComplete waits 3
		// s before opening the complete popup.
		switch (currentState) {
		case STATES.idle:
			collider.enabled = true;
			if( chestTween != null )
				chestTween.Play(false);
			break;
		case STATES.showSell:
			ShowSellbackPopup();
			break;
		case STATES.showComplete:
			Invoke( "showCompletePopup", 3.0f );
			break;
		}
		
	}

	public void disableClick()
	{
        NGUITools.SetActive(scrap.gameObject, false);
	}

	public void disableColliders()
	{
		this.gameObject.collider.enabled = false;
		otherChest1.gameObject.collider.enabled = false;
		otherChest2.gameObject.collider.enabled = false;
	}

	public void enableColliders()
	{
		this.gameObject.collider.enabled = true;
		otherChest1.gameObject.collider.enabled = true;
		otherChest2.gameObject.collider.enabled = true;
	}

	public void enableClick()
	{
        NGUITools.SetActive(gameObject, true);
        NGUITools.SetActive(scrap.gameObject, true);
		collider.enabled = true;
	}
	
	/// <summary>
	/// Coroutine form that opens the sellback popup after waitingTime seconds and then returns the
	/// state to idle.
	/// </summary>
	public IEnumerator showSellbackPopup(float waitingTime)
	{
		 yield return new WaitForSeconds(waitingTime);
		 NGUITools.SetActive(popUp, true);
		 currentState = STATES.idle;
	}	

	private void ShowSellbackPopup()
	{
		NGUITools.SetActive(popUp, true);
		currentState = STATES.idle;

	}

	public void showCompletePopup()
	{
		NGUITools.SetActive(completePopUp, true);
		currentState = Chest.STATES.idle;
	}

	public void OnClick()
	{
		// Picks which scrap to reveal, then makes all three chests unclickable until a result path
		// turns them back on.
		scrap.setIndex(RandomSet.singleInRange(1, 8));
		disableColliders();

		Hashtable additionalData = new Hashtable();
		Player player = App.Player;
		// With no key the click is undone: the store's buy window for keys opens, this chest's
		// click and all colliders are restored, and nothing is revealed.
		if (player.Properties.keys > 0)
		{
			player.Properties.keys--;		
			player.SaveState();
            App.Tracker.track(Events.SCRAPBOOKS_OPEN_CHESTS, "ScrapbookChestOpened");
			App.Tracker.track(Events.KEY_USED, "Amount", 1);
		}
		else
		{
			App.Tracker.track(Events.SCRAPBOOKS_OUT_OF_KEYS, "ScrapbookOutOfKeys");
			StoreController.GetInstance().ShowBuyWindow(Consumable.keys, "none");
            enableClick();
            enableColliders();
			return;
		}

		
		string currentScrapbook = App.Player.Properties.GetCurrentScrapbook();

        System.Collections.IList scrapsCollected = null;
        if (player.Properties.Scrapbooks.ContainsKey(currentScrapbook))
        {
		    // The book's scraps entry is cast to IList. If the book has no entry yet,
		    // scrapsCollected stays null and the scrap counts as new.
		    scrapsCollected = player.Properties.Scrapbooks[currentScrapbook]["scraps"] as System.Collections.IList;
        }
		
		bool alreadyCollected = scrapsCollected != null ? scrapsCollected.Contains(scrap.scrapIndex) : false;
		
		show(true);
		
		if(!alreadyCollected)
		{
			scrap.pickScrap();

			// Completion is judged by the collected list holding exactly 8 entries after pickScrap
			// runs. In that case the complete popup is armed with 1000 credits and shown after 3
			// s.
			if(scrapsCollected!=null && scrapsCollected.Count==8)
			{
				int creditsGained = 1000;
                completePopUp.GetComponent<CreditsOnClosePopup>().SetupAmount(creditsGained);
				currentState = Chest.STATES.showComplete;
				Invoke( "showCompletePopup", 3.0f );
				NotificationCenter.DefaultCenter.PostNotification(this, "DoEnableButtonCheck");
                App.Tracker.track(Events.SCRAPBOOK_CREDITS_WIN, "Amount", creditsGained);
			}
			else
			{
				currentState = Chest.STATES.idle;
                App.Tracker.track(Events.SCRAPBOOKS_PIECE_WON, "ScrapPieceWon");
			}
		}
		else
		{
			// Range(1, 18) returns 1 to 17, so the duplicate payout runs from (1+26)*5 = 135 to
			// (17+26)*5 = 215 credits, and doubles to 270–430 during that happy hour.
			int creditsGained = ( UnityEngine.Random.Range(1,17+1) +26 ) * 5;
			if(HappyHourLogic.CheckActive("2x_Scrapbook_Payback"))
				creditsGained*=2;
			popUp.GetComponent<CreditsOnClosePopup>().SetupAmount(creditsGained);
			currentState = Chest.STATES.showSell;
			ShowSellbackPopup();
			NotificationCenter.DefaultCenter.PostNotification(this, "DoEnableButtonCheck");
            App.Tracker.track(Events.SCRAPBOOK_CREDITS_SELLBACK, "Amount", creditsGained);
		}
		
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		NotificationCenter.DefaultCenter.PostNotification(this, "checkForCompletedScrapBook");
		
		// All three chests get the same timers, hide at 3 s and restore at 4.2 s, so they come
		// back after being hidden. Setting ready just below lets each restoreChest act.
		Invoke("restoreChest",4.2f);
		otherChest1.Invoke("restoreChest",4.2f);
		otherChest2.Invoke("restoreChest",4.2f);

		ready = true;
		otherChest1.ready = true;
		otherChest2.ready = true;

		Invoke("HideChest",3.0f);
		otherChest1.Invoke("HideChest",3.0f);
		otherChest2.Invoke("HideChest",3.0f);

        Invoke("ExecuteSlider", .8f);
	}

	public void restoreChest()
	{
		sparkles.Play();
		// If ready is false, only the sparkles play and the chest stays as it is.
		if(ready)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");

			if(!gameObject.activeSelf)
			{
                NGUITools.SetActive(gameObject, true);
			}
			
			enableClick();
			// Clearing the shared flag here is what allows any chest to open again.
			opening = false;
			ready = false;
			enableColliders();
            scrap.gameObject.SetActive(false);

            NGUITools.SetActive(chestSlider,false);
		}
	}
	
	
	
	//connected to chest invoked
	private void HideChest()
	{
		// Closes the open-chest visual and deactivates this chest until restoreChest re-activates
		// it.
		openChest.SetActive(false);
        gameObject.SetActive(false);
	}

    private void ExecuteSlider()
    {
        NGUITools.SetActive(chestSlider, true);
    }
}
