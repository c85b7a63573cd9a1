/*
 * Holds one player's persisted state and moves it between Unity PlayerPrefs, server diffs and the
 * outgoing JSON player object. That state is coins, keys, scrapbooks with collected pieces, timed
 * eggs, profile name and avatar, an ad bonus flag and the last more-games bonus time. The
 * constructor either seeds defaults or loads from PlayerPrefs, and Save writes the stored fields
 * back and flushes. Server responses arrive through Update and UpdateData, which both end in
 * SetLastMoreGamesFromDiff, while Encode fills the upload dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using pririto.storage;

[Serializable]
public class PlayerProperties
{
    /// <summary>
    /// Both constructor paths overwrite coins and keys, so these initial values of 10 are not what
    /// a constructed instance holds.
    /// </summary>
    public int coins = 10;
    public int keys = 10;
    public int freeEgg = 0;

    /// <summary>
    /// Each entry maps a scrapbook id to a dictionary with "available" (a DateTime) and "scraps" (a
    /// List&lt;int&gt; of collected piece numbers). AddScrapbook and ParseScrapbooks build this
    /// shape, and every getter casts on it.
    /// </summary>
    [SerializeField]
    private Dictionary<string, Dictionary<string, object>> scrapbooks = new Dictionary<string, Dictionary<string, object>>();
    /// <summary>
    /// Maps an egg id to its hatch time in UTC; AddEgg assigns ids as the current maximum plus one.
    /// </summary>
    [SerializeField]
    private Dictionary<int, DateTime> eggs = new Dictionary<int, DateTime>();

    /// <summary>
    /// A 0/1 flag that is set to 1 by AddEgg, ParseEggs and Encode and is never lowered except in
    /// CreateNew; it is sent to the server as had_egg.
    /// </summary>
    public int hadEgg = 0;

    private string _profile_name = "default";
    private bool firstAdBonus = true;

    [SerializeField]
    public int profile_avatar_id = 1;
    
    /// <summary>
    /// -1 means there is nothing to send; any other value is sent once by Encode and then reset to
    /// -1.
    /// </summary>
    public int SyncJackpot = -1;
    /// <summary>
    /// Filled from the server's last_message and compared against message timestamps in UpdateData.
    /// </summary>
    public int LastMessage = -1;
    
    private const string last_more_games_key = "last_more_games";
    /// <summary>
    /// UnixTimeZero serves as the unset marker that SetLastMoreGamesFromDiff tests before filling
    /// the value.
    /// </summary>
    public DateTime last_more_games_bonus = JsonDictionary.UnixTimeZero;

    public bool receivedHDAward = false;

    public PlayerProperties(bool isPlayerNew) {
        if(isPlayerNew)
            CreateNew();
        else {
            LoadFromLocal();
        }
    }

    /// <summary>
    /// Uses Add, so a dictionary that already holds any of these keys throws ArgumentException.
    /// Encoding also has side effects: SyncJackpot is cleared after sending and hadEgg is raised to
    /// 1 when HadEgg is true.
    /// </summary>
    public void Encode(ref Dictionary<string, object> jsonPlayer)
    {
        jsonPlayer.Add("coins", coins);
        jsonPlayer.Add("keys", keys);
        if(SyncJackpot != -1)
        {
            jsonPlayer.Add("jackpot", SyncJackpot);
            SyncJackpot = -1;
        }
        jsonPlayer.Add("last_message", LastMessage);
        if (this.HadEgg)
        {
            hadEgg = 1;
        }
        jsonPlayer.Add("had_egg", hadEgg);
        // add last_more_games_bonus in the form of a string
        jsonPlayer.Add(last_more_games_key, this.last_more_games_bonus.ToString());
        EditorLog("ENCODE ~ last_more_games, " + this.last_more_games_bonus.ToString());
        
    }

    /// <summary>
    /// LastMessage is updated before the messages are read, so the jackpot check below compares
    /// against the value from this same diff.
    /// </summary>
    public void UpdateData (IDictionary diff) {
        // Set LastMessage locally
        if(diff.Contains("last_message"))
            LastMessage = int.Parse(diff["last_message"].ToString());

        // Parse Notifications (Chat)
        if(diff.Contains("messages"))
        {
            List<object> messages = new JsonDictionary(diff).getList("messages");
            foreach(var message in messages)
            {
                // Each message must be a dictionary holding message_type, message, player_name,
                // avatar_id, club_name and timestamp; the string casts throw if a value is not a
                // string.
                string messageType = (string)(message as IDictionary)["message_type"];
                string messageText = (string)(message as IDictionary)["message"];
                string playerName = (string)(message as IDictionary)["player_name"];
                int avatarId = Convert.ToInt32((message as IDictionary)["avatar_id"]);
                string clubName = (string)(message as IDictionary)["club_name"];
                int timeStamp = Convert.ToInt32((message as IDictionary)["timestamp"]);

                Hashtable table = new Hashtable();
                table.Add("MessageType", messageType);
                table.Add("Message", messageText);
                table.Add("PlayerName", playerName);
                table.Add("AvatarId", avatarId);
                table.Add("ClubName", clubName);
                
                table.Add("Timestamp", timeStamp);
                
                // Every message is posted to listeners as a Hashtable, whatever its type.
                NotificationCenter.DefaultCenter.PostNotification(null, "MessageFromServer", table);
                
                // Someone got the jackpot
                if(messageType == "jackpot" && LastMessage - timeStamp < (10 * 60))
                {
                    // Reached for jackpot messages when LastMessage minus timestamp is below 600
                    // seconds. For example, 5000 minus 4700 gives 300 and triggers it; a timestamp
                    // later than LastMessage gives a negative difference, which also passes.
                    ProgressiveJackpot.SomeoneElseClaimJackpot();
                }
            }
        }

        // if the diff has last_more_games_bonus...
        SetLastMoreGamesFromDiff(diff);
    }
    
    /// <summary>
    /// A null entry for keys or coins keeps the current value. Nothing here calls Save, so the new
    /// numbers reach PlayerPrefs only on a later Save.
    /// </summary>
    public void Update (IDictionary diff)
    {
        keys = (diff["keys"] != null ? int.Parse(diff["keys"].ToString()) : keys);
        coins = (diff["coins"] != null ? int.Parse(diff["coins"].ToString()) : coins);
        // if the diff has last_more_games_bonus...
        
        SetLastMoreGamesFromDiff(diff);
        // The try block means an exception thrown by a listener is logged here instead of escaping
        // to the caller.
        try {
        NotificationCenter.DefaultCenter.PostNotification(null, "OnServerDataReceived");
        }
        catch(Exception e)
        {
            Debug.LogError ("PlayerProperties.Update : " + e.Message + ", " + e.StackTrace);
        }
    }
    
    /// <summary>
    /// A one-shot read: returns true once and clears the flag, so later calls return false until it
    /// is set again.
    /// </summary>
    public bool ReceivedHDGift()
    {
        if(this.receivedHDAward)
        {
            this.receivedHDAward = false;
            return true;
        }
        return false;
    }

    // Player Scrapbook methods
    public void AddScrapbook(string key, DateTime availableWhen)
    {
        // Assigning by key replaces any existing scrapbook with that id, dropping its collected
        // scraps.
        scrapbooks[key] = new Dictionary<string, object> { { "available", availableWhen }, { "scraps", new List<int>() } };
        Debug.LogWarning("Finished adding a scrapbook to the player " + Json.Serialize(scrapbooks[key]));
    }
    
    public void AddScrapPiece(string scrapbookId, int piece)
    {
        // An unknown scrapbook id throws KeyNotFoundException. A piece that is already present is
        // skipped, so the list never holds duplicates.
        if(!(Scrapbooks[scrapbookId]["scraps"] as IList).Contains(piece))
        {
            (Scrapbooks[scrapbookId]["scraps"] as IList).Add(piece);
        }
    }

    /// <summary>
    /// Picks the available scrapbook with the latest "available" time, or returns null when none
    /// has unlocked yet. The first key seeds the search and a tie keeps the earlier pick; with A
    /// unlocking on day 1 and B on day 8, both past, B is returned.
    /// </summary>
    public string GetCurrentScrapbook() {
        IDictionary availableScrapbooks = GetAvailableScrapbooks();
        if(availableScrapbooks.Keys.Count == 0) return null;
        
        IEnumerator scrapbookKeyEnum = availableScrapbooks.Keys.GetEnumerator();
        scrapbookKeyEnum.MoveNext();
        string currentScrapbookKey = scrapbookKeyEnum.Current as string;
        // The cast succeeds because GetAvailableScrapbooks builds a Dictionary<string, object>.
        foreach(KeyValuePair<string, object> scrapbook in availableScrapbooks as Dictionary<string, object>)
        {
            
            Dictionary<string, object> test = scrapbook.Value as Dictionary<string, object>;
            Dictionary<string, object> current = availableScrapbooks[currentScrapbookKey] as Dictionary<string, object>;
            if((DateTime)test["available"] > (DateTime)current["available"])
            {
                currentScrapbookKey = scrapbook.Key as string;
            }
        }
        return currentScrapbookKey;
    }
    
    /// <summary>
    /// Each scrapbook runs seven days from its "available" time, and the result is negative once
    /// that window is over. With no available scrapbook, GetCurrentScrapbook returns null and the
    /// dictionary lookup throws ArgumentNullException.
    /// </summary>
    public TimeSpan GetRemainingTimeForScrapbook()
    {
        Dictionary<string, object> current = Scrapbooks[GetCurrentScrapbook()];
        DateTime end = ((DateTime)current["available"]).AddDays(7);
        TimeSpan remaining = end - DateTime.UtcNow;

        return remaining;
    }

    public List<int> GetPlayerScrapsForScrapbook(string id)
    {
        if(scrapbooks.ContainsKey(id))
        {
            // Returns the stored list itself, so changes a caller makes to it change the player's
            // state.
            return scrapbooks[id]["scraps"] as List<int>;
        }
        else
        {
            return null;
        }
    }
    
    public IDictionary GetAvailableScrapbooks()
    {
        IDictionary available = new Dictionary<string, object>();
        foreach(KeyValuePair<string, Dictionary<string, object>> scrapbook in scrapbooks)
        {
            // Only strictly past times count; a scrapbook becomes available only after its time
            // has passed. The returned dictionary is new, but its values are the same inner
            // dictionaries.
            if(DateTime.UtcNow > (DateTime)scrapbook.Value["available"])
            {
                available.Add(scrapbook.Key, scrapbook.Value);
            }
        }
        return available;
    }

    /// <summary>
    /// Replaces the whole collection. The input must be a Dictionary&lt;string, object&gt; whose
    /// values carry an "available" string readable by DateTime.Parse and a "scraps" list.
    /// </summary>
    private void ParseScrapbooks(IDictionary objects)
    {
        this.scrapbooks = new Dictionary<string, Dictionary<string, object>>();
        foreach(KeyValuePair<string, object> o in objects as Dictionary<string, object>)
        {
            string id = o.Key;
            List<int> scraps = new List<int>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            DateTime availableTime = DateTime.Parse((o.Value as IDictionary)["available"].ToString());
            data.Add("scraps", scraps);
            data.Add("available", availableTime);
            
            IList scrapsInJson = (o.Value as IDictionary)["scraps"] as IList;
            foreach(object scrap in scrapsInJson) {
                //wierd hack for ios because json dictionary converts to int64
                (data["scraps"] as List<int>).Add (int.Parse (scrap.ToString ()));	
            }
            scrapbooks[id] = data;
        }
    }

    /// <summary>
    /// Clears only the pieces of the current scrapbook and does nothing when none is available.
    /// </summary>
    public void ResetScrapbook()
    {
        string currentid = GetCurrentScrapbook();
        if(currentid != null)
        {
            scrapbooks[currentid]["scraps"] = new List<int>();
        }
    }

    public Dictionary<string, Dictionary<string, object>> Scrapbooks
    {
        get {
            return scrapbooks;
        }
    }
    
    // Player Egg methods
    
    public Dictionary<int, DateTime> Eggs
    {
        get {
            return eggs;
        }
    }
    
    public void AddEgg()
    {
        if(this.hadEgg < 1)
            this.hadEgg = 1;

        // With ids 2 and 5 the new id is 6; with no eggs it is 1.
        int maxId = this.GetMaxId(eggs);
        maxId = maxId + 1;
        DateTime time = DateTime.UtcNow.AddSeconds(this.GetRandomSeconds());
        eggs.Add(maxId, time);
        
        // The local notification is scheduled ten seconds before the hatch time.
        pririto.plugins.LocalNotificationsPlugin.PostNotification(pririto.plugins.NotificationType.EGG_HATCH, time.AddSeconds(-10), null, null);
    }
    
    /// <summary>
    /// Random.value lies in [0, 1], so the extra part lies in 0 to 178000 and the result in 86400
    /// to 264400 seconds. For example, 0.5 gives 89000 extra and a total of 175400.
    /// </summary>
    public int GetRandomSeconds()
    {
        int minSeconds = (int)(1 * 24 * 60 * 60);  // 86400
        int randomSeconds = (int) (UnityEngine.Random.value * 89000f * 2f);
        
        return minSeconds + randomSeconds;
    }

    public void RemoveEgg(int id)
    {
        if(eggs.ContainsKey(id))
        {
            eggs.Remove(id);
        }
    }
    
    public bool HadEgg
    {
        get
        {
            // The egg count is read from App.Player.Properties, not from this instance's own
            // dictionary.
            return this.hadEgg > 0 || App.Player.Properties.eggs.Count > 0;
        }
    }
    
    
    
    
    /// <summary>
    /// Starting from 0 means an empty collection returns 0 and negative ids never raise the result.
    /// </summary>
    private int GetMaxId(Dictionary<int, DateTime> collect)
    {
        int result = 0;
        foreach(var item in collect)
        {
            if(item.Key > result) result = item.Key;
        }
        return result;        
    }
    
    private void ParseEggs(IDictionary objects)
    {
        eggs = new Dictionary<int, DateTime>();
        foreach(KeyValuePair<string, object> o in objects as Dictionary<string, object>)
        {
            // JSON object keys are strings, so each id is parsed back to an int, and a non-numeric
            // key throws FormatException.
            int id = int.Parse(o.Key);
            DateTime time = DateTime.Parse(o.Value.ToString());
            eggs.Add(id, time);
        }
        if(eggs.Count > 0)
        {
            this.hadEgg = 1;	//set any player who had an egg before as having an egg
        }        
    }

    // Profile name methods
    public string profile_name {
		get {
			return _profile_name;
		}
		// Save runs only when the name actually changes, and it then writes every stored field,
		// not just the name.
		set {
			bool changed = _profile_name != value;
			_profile_name = value;
			if(changed) { Save (); }
		}
    }

    // Player Initalization methods
	
	public bool FirstAdBonus {
		get {
			return firstAdBonus;
		}
		set {
			firstAdBonus = value;
		}
	}
	
    /// <summary>
    /// Leaves firstAdBonus and last_more_games_bonus at their field initializers (true and
    /// UnixTimeZero) and does not save.
    /// </summary>
    private void CreateNew()
    {
        coins = Economy.initialCoins;
        keys = Economy.initialKeys;
        scrapbooks = new Dictionary<string, Dictionary<string, object>>();
        eggs = new Dictionary<int, DateTime>();
        freeEgg = 0;
        hadEgg = 0;
        _profile_name = "Player";
        profile_avatar_id = 0;
    }

    /// <summary>
    /// The defaults here differ from CreateNew: coins and keys fall back to 0 and hadEgg to 1.
    /// hadEgg is read after ParseEggs, so the stored value replaces whatever ParseEggs set.
    /// </summary>
    private void LoadFromLocal()
    {
        coins = PlayerPrefs.GetInt("player_coins", 0);
        keys = PlayerPrefs.GetInt("player_keys", 0);
        ParseScrapbooks(Json.Deserialize(PlayerPrefs.GetString("player_scrapbooks", "{}")) as IDictionary);
        ParseEggs(Json.Deserialize(PlayerPrefs.GetString("player_eggs", "{}")) as IDictionary);
        freeEgg = PlayerPrefs.GetInt("player_free_egg", 0);
        hadEgg = PlayerPrefs.GetInt("player_had_egg", 1);
        _profile_name = PlayerPrefs.GetString("player_profile_name", "Player");
        profile_avatar_id = PlayerPrefs.GetInt ("player_profile_avatar_id", 0);
		// Stored as 1 or 0, and a missing key counts as true.
		firstAdBonus = (PlayerPrefs.GetInt("player_first_ad_bonus", 1) == 1 ? true:false);
        this.LoadLastMoreGamesFromLocal();
    }

    public void Save()
    {
        PlayerPrefs.SetInt("player_coins", coins);
        PlayerPrefs.SetInt("player_keys", keys);
        PlayerPrefs.SetString("player_scrapbooks", Json.Serialize(Scrapbooks));
        PlayerPrefs.SetString("player_eggs", Json.Serialize(Eggs));
        PlayerPrefs.SetInt("player_free_egg", freeEgg);   
        PlayerPrefs.SetInt("player_had_egg", hadEgg);
        PlayerPrefs.SetString("player_profile_name", profile_name);
        PlayerPrefs.SetInt ("player_profile_avatar_id", profile_avatar_id);
		PlayerPrefs.SetInt("player_first_ad_bonus", firstAdBonus ? 1:0);
		
        //*****************  Save last_more_games_bonus to local PlayerPrefs =>
        SaveLastMoreGamesToLocal();
        
        // Flushes all values set above to disk in one write.
        PlayerPrefs.Save();
	}
    
    // **************************************************************************
    //                * * * LAST_MORE_GAMES_BONUS * * *
    //***************************************************************************
    //
    // => We set it from the server diff in Update(IDictionary diff) and UpdateData(IDictionary diff)
    // => SetLastMoreGamesFromDiff (diff);
    // => We save it in Player Prefs and load it from there .. in Save() ~ Load methods...
    
    private void SetLastMoreGamesFromDiff(IDictionary diff)
    {
        // only set it when it has not been set yet
        EditorLog(">> SETTING LAST MORE GAMES FROM DIFF...");
        // The timestamp is filled only while it holds its start value, UnixTimeZero; once set,
        // later diffs never change it. Without the key in the diff it becomes one day (86400
        // seconds) before now.
        if (this.last_more_games_bonus == JsonDictionary.UnixTimeZero)
        {
            if (diff.Contains(last_more_games_key))
            {
                EditorLog (diff[last_more_games_key].ToString ());
                this.last_more_games_bonus = DateTime.Parse(diff[last_more_games_key].ToString());
            }
            else
            {
                EditorLog ("...NOPE...");
				this.last_more_games_bonus = DateTime.UtcNow.AddSeconds(-86400);
            }
        }
        EditorLog ("<< " + this.last_more_games_bonus.ToString());
    }
    
    private void SaveLastMoreGamesToLocal()
    {
        PlayerPrefs.SetString(PlayerProperties.last_more_games_key, this.last_more_games_bonus.ToString());
    }
    
    /// <summary>
    /// When the key is absent the value stays at UnixTimeZero, so the next server diff fills it.
    /// </summary>
    private void LoadLastMoreGamesFromLocal()
    {
        if (PlayerPrefs.HasKey(last_more_games_key))
        {
            last_more_games_bonus = DateTime.Parse(PlayerPrefs.GetString(last_more_games_key));
        }
    }
    
    private static void EditorLog(string s)
    {
    }

    /// <summary>
    /// Returns the value to the unset marker so the next diff fills it again. The key is written,
    /// but PlayerPrefs.Save is not called here.
    /// </summary>
    public void ResetLastMoreGames()
    {
        this.last_more_games_bonus = JsonDictionary.UnixTimeZero;
        this.SaveLastMoreGamesToLocal();
    }
}
