/*
 * A store item view that shows a price and up to four reward amounts (credits, keys, eggs,
 * powerups), and raises an event when clicked. Setup writes the price and each amount through
 * property setters. Each setter scales the amount by Multiplier, truncates it to int, and hides
 * the label's group when the result is zero or less; otherwise it shows and positions the group.
 * Slots come from GroupPositions by counting the positive rewards ordered before the current one,
 * so visible groups pack into the first slots. Changing Multiplier re-runs every setter with its
 * current value.
 */
using UnityEngine;
using System;

public class BuyItem : MonoBehaviour {
    private bool priceLoaded;
    private bool salePriceLoaded;

	public UILabel priceLabel;
	public UILabel itemValueLabel;
	public string id;

	public GameObject[] disableWhenOnSale;
    public bool isFree;

    #region Group Styling

	[SerializeField]
	private Vector3[] GroupPositions;

	[SerializeField]
	private UILabel _CreditsLabel;

	[SerializeField]
	private UILabel _KeysLabel;

	[SerializeField]
	private UILabel _EggsLabel;

	[SerializeField]
	private UILabel _PowerupsLabel;

	[SerializeField]
	private UIButton _ButtonToLock;

	private bool[] occupiedPositions = new bool[4];
	private int _CreditsAmount;
    
	private int _KeysAmount;
	private int _EggsAmount;
	private int _PowerupsAmount;
	
	private float _Price;
	private float _Multiplier =1f;
	public float Multiplier {
		get 
		{
			return this._Multiplier;	
		}
		set 
		{
			// Equal values return early, so no setter runs again.
			if(this._Multiplier == value) {
				return;
			}
			this._Multiplier = value;
			this.RefreshMultiplier();
		}
	}

    public int CreditsAmount
    {
		get {
			return this._CreditsAmount;
		}
		set {   
			
			// For example, 1500 with Multiplier 1.5 gives 2250, and a product of 2.9 truncates to
			// 2.
			float gainedCredits = (float)value * (this.Multiplier);
			this._CreditsAmount = (int)gainedCredits;
			// Without a label only the number is stored, and visibility and placement are skipped.
			if(null == this._CreditsLabel) {
				return;
			}
			if(this._CreditsAmount <= 0) {
				// This hides the label's grandparent object, which takes the label and everything
				// else under that object with it.
				NGUITools.SetActive(this.GetAppropriateTransform(this._CreditsLabel).gameObject, false);
			}
			else {
	            NGUITools.SetActive(this.GetAppropriateTransform(this._CreditsLabel).gameObject, true);
	            // The "#,###" format renders zero as empty text, but this branch only runs for
	            // positive amounts.
	            this._CreditsLabel.text = this._CreditsAmount.ToString("#,###");
  				// Credits always take the first slot when they are shown.
  				this.GetAppropriateTransform(this._CreditsLabel).localPosition = GroupPositions[0];
			}
		}
    }

	public int KeysAmount
	{
		get {return this._KeysAmount; }
		private set {   
			
			float gainedKeys = (float)value * (this.Multiplier);
			this._KeysAmount = (int)gainedKeys;
			if(null == this._KeysLabel) {
				return;
			}

			if(this._KeysAmount <= 0) {
				NGUITools.SetActive(this.GetAppropriateTransform(this._KeysLabel).gameObject, false);
			}
			else 
			{
	            NGUITools.SetActive(this.GetAppropriateTransform(this._KeysLabel).gameObject, true);
	            this._KeysLabel.text = this._KeysAmount.ToString("#,###");
	            // Keys go to slot 1 when credits are visible, and to slot 0 otherwise.
	            this.GetAppropriateTransform(this._KeysLabel).localPosition = GroupPositions[this.GetFirstUnoccupiedIndex(1)];
			}

		}
	}

	public int EggsAmount
	{
		get {return this._EggsAmount; }
		private set {   
			
			float gainedEggs = (float)value * (this.Multiplier);
			this._EggsAmount = (int)(gainedEggs);
			if(null == this._EggsLabel) {
				return;
			}
			if(this._EggsAmount <= 0) {
				NGUITools.SetActive(this.GetAppropriateTransform(this._EggsLabel).gameObject, false);
			}
			else 
			{
				NGUITools.SetActive(this.GetAppropriateTransform(this._EggsLabel).gameObject, true);
				this._EggsLabel.text = this._EggsAmount.ToString("#,###");
				// For example, with credits 0, keys 5 and eggs 3, eggs passes 2: credits adds
				// nothing and keys adds one, so eggs lands in GroupPositions[1].
				this.GetAppropriateTransform(this._EggsLabel).localPosition = GroupPositions[this.GetFirstUnoccupiedIndex(2)];
			}
		}
	}

	public int PowerupsAmount
	{
		get {return this._PowerupsAmount; }
		private set {   
			
			float gainedPowerups = (float)value * (this.Multiplier);
			this._PowerupsAmount =  (int) gainedPowerups;
			if(null == this._PowerupsLabel) {
				return;
			}
			if(this._PowerupsAmount <= 0) {
				NGUITools.SetActive(this.GetAppropriateTransform(this._PowerupsLabel).gameObject, false);
			}
			else 
			{
				NGUITools.SetActive(this.GetAppropriateTransform(this._PowerupsLabel).gameObject, true);
				this._PowerupsLabel.text = this._PowerupsAmount.ToString("#,###");
				this.GetAppropriateTransform(this._PowerupsLabel).localPosition = GroupPositions[this.GetFirstUnoccupiedIndex(3)];
			}
		}
	}

	public float Price
	{
		get {return this._Price; }
		private set {   
			this._Price = value; 
			// With no label, isFree is left untouched, because the return comes before the flag is
			// set.
			if(null == this.priceLabel) {
				return;
			}
			// A zero or negative price marks the item free and shows FREE; otherwise the price is
			// formatted like $1,234.50.
			if(this._Price <= 0) 
			{
                isFree = true;
				this.priceLabel.text = "FREE";
			}
			else 
			{
                isFree = false;
				this.priceLabel.text = this._Price.ToString("$#,##0.00");
			}
		}
	}

	#endregion


    /// <summary>
    /// A child BuyItemSaleText forwards this message here. Each handler checks the other's flag
    /// before raising its own, so SetupPriceLabels runs only when the second of the two load
    /// messages arrives.
    /// </summary>
    private void OnPriceLoaded()
    {

        if(salePriceLoaded)
            SetupPriceLabels();
        priceLoaded = true;
    }

    private void OnSalePriceLoaded()
    {
        if(priceLoaded)
            SetupPriceLabels();
        salePriceLoaded = true;
    }

    private void SetupPriceLabels()
    {
        if(isFree) return;
    }

    public void SetLocked(bool locked)
    {
        if(null != this._ButtonToLock) {
            // Locking disables the assigned button, and with no button assigned the call does
            // nothing.
            this._ButtonToLock.isEnabled = !locked;
        }
    }

    #region EventHandling

    public event EventHandler ItemClicked;

	//called from ngui through mouse event
    public void OnClick()
    {
		Debug.Log("clicked");
        RaiseItemClicked();
    }

    void RaiseItemClicked()
    {
        // Copying the delegate first means a handler removed between the null check and the call
        // cannot leave a null to invoke.
        var handler = ItemClicked;
        if (handler != null)
        {
            handler(this, EventArgs.Empty);
        }
    }
    #endregion

    /// <summary>
    /// This is the credit-only setup: the other rewards are zeroed so their groups hide.
    /// </summary>
    public void Setup(float price, int amount, string id)
    {
        Price = price;
        CreditsAmount = amount;
		KeysAmount = 0;
		EggsAmount = 0;
		PowerupsAmount = 0;
        this.id = id;
		Repaint();
    }

	public void Setup(float price, int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, string id)
	{
		this.Price = price;
		this.CreditsAmount = creditsAmt;
		// The order matters, because each later setter's slot index counts the earlier amounts
		// already stored.
		this.KeysAmount = keysAmt;
		this.EggsAmount = eggsAmt;
		this.PowerupsAmount = powerupsAmt;
		this.id = id;
		this.Repaint();
	}

	/// <summary>
	/// Each reward label is expected to sit two levels below the group object that is shown, hidden
	/// and moved.
	/// </summary>
	private Transform GetAppropriateTransform(UILabel label) {
		return label.gameObject.transform.parent.parent;
    }

	public void Repaint() {
		// The single-value layout applies only when no credits label is wired, and "#,##0" shows
		// zero as 0 rather than empty.
		if(null != this.itemValueLabel && null == this._CreditsLabel)
		    	this.itemValueLabel.text = this.CreditsAmount.ToString("#,##0");
	}

	/// <summary>
	/// This returns only the count of positive rewards ordered before defaultIndex; the last check
	/// cannot pass for the arguments 1 to 3 used here.
	/// </summary>
	private int GetFirstUnoccupiedIndex(int defaultIndex) 
	{
		int offsetIndex = 0;
		if(this.CreditsAmount > 0 && 0 < defaultIndex) {
			offsetIndex ++;
		}
		if(this.KeysAmount > 0 && 1 < defaultIndex) {
			offsetIndex ++;
		}
		if(this.EggsAmount > 0 && 2 < defaultIndex) {
			offsetIndex ++;
		}
		if(this.PowerupsAmount > 0 && 3 < defaultIndex) {
			offsetIndex ++;
		}
		return offsetIndex;
	}

	private void RefreshMultiplier() {
		Debug.LogError("Setting up multiplier");
		// Assigning each amount to itself makes every setter run again, which rescales and re-lays
		// out the groups.
		this.CreditsAmount = this.CreditsAmount;
		this.KeysAmount = this.KeysAmount;
		this.EggsAmount = this.EggsAmount;
		this.PowerupsAmount = this.PowerupsAmount;
	}
}
