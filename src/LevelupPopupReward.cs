/*
 * Shows one purchasable or free reward bundle, filling labels from a bundle dictionary; on redeem
 * it either starts a store purchase or grants credits, keys and eggs directly. Setup writes
 * amounts through properties that update their labels. DoPurchase locks the component against
 * repeats until Setup runs again, raises RedeemedReward and restarts the configured effect
 * objects, which OnDisable hides.
 */
using UnityEngine;
using System;
using pririto.storage;

public class LevelupPopupReward : MonoBehaviour
{
  [SerializeField] private UILabel creditsAmt;
	[SerializeField] private UILabel keysAmt;
	[SerializeField] private UILabel eggsAmt;
  [SerializeField] private UILabel powerupAmt;
	[SerializeField] private UILabel priceAmt;
  [SerializeField] private GameObject eggSprite;
  [SerializeField] private GameObject powerupSprite;
	[SerializeField] private GameObject[] purchaseStuffToEnable;
  [SerializeField] private bool isFree;

	private int _CreditsAmt;
	private int _KeysAmt;
  private int _PowerupsAmt;
  private int _EggsAmt;
  private string iD = string.Empty;
  public bool Locked = false;

	public event EventHandler RedeemedReward;

	public int CreditsAmt
	{
		get { return _CreditsAmt; }
		set { _CreditsAmt = value; creditsAmt.text = value.ToString(); }
	}

	public int KeysAmt
	{
		get { return _KeysAmt; }
		set { _KeysAmt = value; keysAmt.text = value.ToString(); }
	}

  public int PowerupsAmt
  {
    get { return _PowerupsAmt; }
		set {
      // Zero or negative hides the label and sprite and returns before storing, so the previous
      // amount stays in the field.
      if (value <= 0) {
        if (null != powerupAmt) { NGUITools.SetActive (powerupAmt.gameObject, false); }
        if (null != powerupSprite) { NGUITools.SetActive (powerupSprite, false); }
        return;
      }
      if (null != powerupAmt) { NGUITools.SetActive (powerupAmt.gameObject, true); }
      if (null != powerupSprite) { NGUITools.SetActive (powerupSprite, true); }
      _PowerupsAmt = value; 
      if (null != powerupAmt) { powerupAmt.text = value.ToString();  }
		}
  }
	public int EggsAmt
	{
		get { return _EggsAmt; }
		set {
      // Same rule as powerups: a non-positive value hides the egg display and keeps the old stored
      // count.
      if (value <= 0) {
        if (null != eggsAmt) { NGUITools.SetActive (eggsAmt.gameObject, false); }
        if (null != eggSprite) { NGUITools.SetActive (eggSprite, false); }
        return;
      }
      if (null != eggsAmt) { NGUITools.SetActive (eggsAmt.gameObject, true); }
      if (null != eggSprite) { NGUITools.SetActive (eggSprite, true); }
      _EggsAmt = value; 
      if (null != eggsAmt) { eggsAmt.text = value.ToString();  }
		}
  }

	public float Price {
		// Dollar format with separators, e.g. 1234.5 shows $1,234.50; exactly 0 shows FREE
		// instead.
		set { priceAmt.text = value.ToString ("$#,##0.00");
			if (value == 0f) {
				priceAmt.text = "FREE";
			}
		}
	}

  public void Setup (JsonDictionary bundle) {
    // Clears the lock so a reused component can be redeemed again.
    this.Locked = false;
    float price = bundle.getFloat ("price", 0f);
    this.iD = bundle.getString ("id", string.Empty);

    JsonDictionary rewards = bundle.getJsonDictionary ("rewards");
    int credits = 0;
    // This bundle id takes its credits from the economy's level bonus instead of the rewards data.
    if (this.iD.Equals ("vpoker_bundle1")) {
      credits = Economy.getLevelCreditBonus ();
    } else {
      credits = rewards.getInt ("credits", 0);
    }
    int keys = rewards.getInt ("keys", 0);
    int powerups = rewards.getInt ("powerups", 0);
    int eggs = rewards.getInt ("eggs", 0);
    
    CreditsAmt = credits;
    KeysAmt = keys;
    Price = price;
    // A bundle with no eggs or powerups hides those displays.
    EggsAmt = eggs;
    PowerupsAmt = powerups;
  }

	public void DoPurchase()
	{
    if (this.Locked) { return; } // don't double purchase

    // if this is not to be a free bonus, use the purchase manager for real
    if (!isFree) {
      App.Purchases.Purchase(this.iD);
    } else { // otherwise add everything
      App.Player.AddCredits(CreditsAmt);
      App.Player.Properties.keys += KeysAmt;
      // One AddEgg call per egg in the stored count.
      for (int _sim = 0; _sim < EggsAmt; _sim++) {
        App.Player.Properties.AddEgg ();
      }
      // Tells observers to refresh the shown player stats after the direct grants.
      NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
    }

    // Set after either branch and cleared only by Setup, so later calls return early.
    this.Locked = true; // lock for animations
		PlayPurchase();
	}

  // this is the trigger for the things in the reward box... bump bump
	private void PlayPurchase()
	{
		RaiseRedeemedReward();

		foreach(GameObject thingToDo in this.purchaseStuffToEnable)
		{
			// Deactivating first makes each object go through activation again, so its enable
			// effects replay even if it was already active.
			NGUITools.SetActive(thingToDo, false);
			NGUITools.SetActive(thingToDo, true);
		}
	}

	private void RaiseRedeemedReward()
	{
		// Copied to a local so a handler removed between the check and the call cannot leave it
		// null.
		EventHandler handler = RedeemedReward;
		if (handler != null)
		{
			handler(this, EventArgs.Empty);
		}
	}
  
  void OnDisable() 
  {
    foreach(GameObject thingToDo in this.purchaseStuffToEnable) { NGUITools.SetActive(thingToDo, false); }
  }
}
