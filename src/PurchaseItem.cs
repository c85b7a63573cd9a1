/*
 * Displays one purchasable amount and its price. When clicked, it passes its id to the callback
 * supplied by Setup.
 */
using UnityEngine;
using System;

public class PurchaseItem : MonoBehaviour 
{
	public UILabel amountLabel;
	public UILabel priceLabel;
	
	
	private int amount;
	private float price;
    private string id;

    private Action<String> clickCallback;
		
	void Start () 
	{
	}
	
	public void Setup(float price, int amount, string id, Action<String> clickCallback)
	{
		this.price = price;
		this.amount = amount;
        this.id = id;
        this.clickCallback = clickCallback;
		Repaint();
	}

    void OnClick()
    {
        Debug.Log("Clicked");
        // Clicks before Setup, or with a null callback, only log.
        if (clickCallback != null)
        {
            clickCallback(id);
        }
    }
	
	private void Repaint()
	{
		// Uses grouped digits with at least one digit, so 12500 shows as 12,500 under a
		// comma-grouping culture and 0 shows as 0.
		amountLabel.text = amount.ToString("##,##0");
		// The price is appended with default float formatting; for example, 4.99f becomes $4.99.
		priceLabel.text = "$" + price;
	}
	
}
