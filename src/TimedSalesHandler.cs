/*
 * Keeps one timed sale window that bundle purchases open or extend, persisted as JSON in
 * PlayerPrefs. Awake loads the saved state into a TimeSale. ProcessPurchase, for any purchase id
 * containing "bundle", either adds 60 minutes to an active sale or starts a new 60-minute sale
 * from now, then saves and flushes. IsTimedSaleActive reports whether the window is still open,
 * measured against UtcNow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MiniJSON;


public class TimedSalesHandler : MonoSingletonSelfGenerating<TimedSalesHandler>
{
	private TimeSale timeSale;
    private static string TIMED_SALE_SKEY = "timedSales";
    private static int TIME_DURATION_MINS = 60;
    private static string timedSalesKey = "saved_time_sales";

    void Awake()
    {
        //Make this handler persist between scenes. 
        GameObject.DontDestroyOnLoad(gameObject);
        LoadPresentState();
    }


    private void LoadPresentState()
    {
        timeSale= new TimeSale();
        // A missing key falls back to an empty JSON object, so Decode gets an empty dictionary and
        // the sale keeps its defaults: zero duration, therefore inactive.
        var decoded = Json.Deserialize(PlayerPrefs.GetString(TIMED_SALE_SKEY, "{}")) as Dictionary<string, object>;
        timeSale.Decode(decoded);
    }

	private void SaveTimedSales()
	{
        // Writes only while the sale is active, so an expired sale leaves the last saved JSON in
        // place.
        if(timeSale.isActive)
		    PlayerPrefs.SetString(TIMED_SALE_SKEY, timeSale.Encode());
	}

	public void ProcessPurchase(ref PurchaseModel currentPurchase)
    {
        if (currentPurchase.Id.Contains("bundle"))
        {
            // Loads the state on demand if it has not been loaded yet.
            if(timeSale == null)
            {
                LoadPresentState();
            }
            // Example: a sale started 20 minutes ago with 60 minutes becomes 120 minutes, so it
            // now ends 100 minutes from now instead of 40.
            if(timeSale.isActive)
            {
                timeSale.durationInMinutes += TIME_DURATION_MINS;
            }
            else
            {
                // An expired or never-started sale restarts from now and takes this purchase's
                // package id.
                timeSale.startTime = DateTime.UtcNow;
                timeSale.durationInMinutes = TIME_DURATION_MINS;
                timeSale.packageId = currentPurchase.Id;
            }
            SaveTimedSales();
            // Flushes PlayerPrefs to disk at once rather than waiting for the application to quit.
            PlayerPrefs.Save();
        }
	}

	public bool IsTimedSaleActive()
	{
        if(timeSale == null)
        {
            LoadPresentState();
        }
        return timeSale.isActive;  
    }
}

/// <summary>
/// Plain data for one sale window, with a string-keyed JSON round trip.
/// </summary>
public class TimeSale
{
    public DateTime startTime { get; set; }
    public int durationInMinutes { get; set; }
    public string packageId { get; set; }

    /// <summary>
    /// Each key is optional, and an absent key leaves the current value. Values are parsed from
    /// their string form, so a value that does not parse throws FormatException.
    /// </summary>
    public virtual void Decode(Dictionary<string, object> decoded)
    {
        if (decoded == null) return;
        if (decoded.ContainsKey("startTime"))
        {
            // Parses with the current culture, which pairs with the culture-dependent
            // DateTime.ToString used in EncodeBaseAttributes.
            startTime = DateTime.Parse(decoded["startTime"].ToString());
        }
        if (decoded.ContainsKey("durationInMinutes"))
        {
            durationInMinutes = int.Parse(decoded["durationInMinutes"].ToString());
        }
        if (decoded.ContainsKey("packageId"))
        {
            packageId = decoded["packageId"].ToString();
        }
      
    }

    public virtual string Encode()
    {
        var encoded = EncodeBaseAttributes();
        return Json.Serialize(encoded);
    }

    /// <summary>
    /// Every value is stored as a string, including the number, which is why Decode calls ToString
    /// before parsing.
    /// </summary>
    protected Dictionary<string, string> EncodeBaseAttributes()
    {
        var encoded = new Dictionary<string, string>();
        encoded.Add("startTime", this.startTime.ToString());
        encoded.Add("durationInMinutes", this.durationInMinutes.ToString());
        encoded.Add("packageId", this.packageId);
        return encoded;
    }

	/// <summary>
	/// True only when the duration is positive and start plus duration is still after UtcNow. For
	/// example, a start of 10:00 UTC with 60 minutes stays active until 11:00 UTC.
	/// </summary>
	public bool isActive
    {
        get
       {
            if(durationInMinutes > 0)
            {
                if(startTime.AddMinutes(durationInMinutes) > DateTime.UtcNow)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
