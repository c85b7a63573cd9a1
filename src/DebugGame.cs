/// <summary>
/// Renders a window that allows for one or more debug configurations to occur.
/// </summary>
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Immediate-mode debug panel: OnGUI rebuilds the whole layout on every GUI event, so each label is
/// re-read on every pass and each click acts at once on player, ads, VIP and window-manager state.
/// </summary>
public class DebugGame : MonoBehaviour
{
    public static string LastReelResults = string.Empty;
    public Vector2 scrollPosition;
    public Vector2 scrollPosition2;
    public Vector2 scrollPosition3;
    /// <summary>
    /// Found once in Start and read by the language box in OnGUI, so a Localization object must
    /// exist in the scene when Start runs.
    /// </summary>
    private Localization localization;

    public GameObject betChoice;
    public GameObject[] togglables;
    public GameObject couponCheater;
    public GUISkin guiSkin = null; 	// assign this to use custom skin
    public GameController gCon;
    public string longString = "This is a long-ish string";
    /// <summary>
    /// Recomputed at the start of every OnGUI, so the panel follows resolution and orientation
    /// changes.
    /// </summary>
    private Vector2 windowSize = new Vector2(Screen.width, Screen.height);
    /// <summary>
    /// Amount used by the add-credits button; its label is built from this value, e.g. 1000 gives
    /// "+1000 Credits".
    /// </summary>
    public int creditsAddAmount = 1000;

    public void Start()
    {
        localization = FindObjectOfType(typeof(Localization)) as Localization;
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
        windowSize = new Vector2(Screen.width, Screen.height);  // may call too often
        // OnGUI writes into the assigned skin's styles before using them, so guiSkin must be set
        // or this line throws.
        this.guiSkin.button.fontSize = 25;
        this.guiSkin.label.fontSize = 25;
        // Makes horizontal scrollbars as thick as vertical ones are wide, so both scroll views get
        // bars of equal size.
        this.guiSkin.horizontalScrollbar.fixedHeight = this.guiSkin.verticalScrollbar.fixedWidth;
        this.guiSkin.horizontalScrollbarThumb.fixedHeight = this.guiSkin.verticalScrollbarThumb.fixedWidth;

        GUI.skin = this.guiSkin;
        // Every Begin call below has a matching End in reverse order; IMGUI runs OnGUI for both
        // layout and repaint events, and each pass must produce the same controls.
        GUILayout.BeginArea(new Rect(0, 0, windowSize.x, windowSize.y));
        GUILayout.BeginHorizontal(GUILayout.Width(windowSize.x / 3));
        // Closes the panel the same way CloseWindow does, by sending OnDoubleClick up the
        // hierarchy.
        if (GUILayout.Button("X", GUILayout.Width(88), GUILayout.Height(88)))
            SendMessageUpwards("OnDoubleClick");
        GUILayout.Box("Video Poker", GUILayout.Width(windowSize.x / 3), GUILayout.Height(33));
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();

        // Left column width is screen width / 2.1, so the two columns fill about 95% of the
        // screen, e.g. 1920 px gives about 914 px each; the height leaves 104 px for the title
        // row, e.g. 1080 gives 976.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(windowSize.x / 2.1f), GUILayout.Height(windowSize.y - 104));
        GUILayout.Label("__ Player Stats _____");
        GUILayout.BeginHorizontal();

        if (GUILayout.Button("+" + creditsAddAmount + " Credits", GUILayout.Height(88)))
		{
			// Each credit change posts UpdatePlayerStats so listeners redraw the new balance, then
			// saves the player.
			App.Player.AddCredits(creditsAddAmount);
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
			App.Player.SaveState();
		}

        if (GUILayout.Button("-500 Credits", GUILayout.Height(88)))
		{
			App.Player.AddCredits(-500);
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
			App.Player.SaveState();
		}
		if ( GUILayout.Button( "Reset Keys", GUILayout.Height( 88 ) ) )
		{
			App.Player.Properties.keys = 0;
			NotificationCenter.DefaultCenter.PostNotification( this, "UpdatePlayerStats" );
			App.Player.SaveState();
		}
        if (GUILayout.Button("Out of Credits", GUILayout.Height(88)))
        {
            // Subtracting the current balance brings credits to zero through AddCredits, e.g.
            // 2,350 becomes 0.
            App.Player.AddCredits(-App.Player.credits);
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
            App.Player.SaveState();
        }
        GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Reset Player", GUILayout.Height(88)))
		{
			// Reuses an existing confirmation popup or adds one to this object, so repeated clicks
			// don't stack popups; no reset is done here.
			DebugConfirmPopup popup = FindObjectOfType(typeof(DebugConfirmPopup)) as DebugConfirmPopup;
			if (popup == null)
				popup = gameObject.AddComponent<DebugConfirmPopup>();
			if (popup != null)
				popup.active = true;
        }
        if (GUILayout.Button("Force Notifications", GUILayout.Height(88)))
        {
            ScheduleNotificationManager.QueueAllNotifications();
        }

		if ( GUILayout.Button( "Reset Scrapbooks", GUILayout.Height( 88 ) ) )
		{
			App.Player.Properties.ResetScrapbook();
			App.Player.SaveState();
			Scrapbook.hacked = true;
		}

		if ( GUILayout.Button( "Add Level", GUILayout.Height( 88 ) ) )
		{
			App.Player.level++;
			App.Player.SaveState();
			NotificationCenter.DefaultCenter.PostNotification( this, "UpdatePlayerStats" );
		}
		if ( GUILayout.Button( "Add XP", GUILayout.Height( 88 ) ) )
		{
			// Grants a tenth of Economy.xpNeeded, e.g. 50 XP when 500 is needed, through
			// GrantExpCheckForLevelup so a level-up is checked as well.
			decimal XpSizeOfIncrease = Economy.xpNeeded;
			XpSizeOfIncrease = XpSizeOfIncrease * .1M;
			GameController.GrantExpCheckForLevelup( XpSizeOfIncrease );
			App.Player.SaveState();
			NotificationCenter.DefaultCenter.PostNotification( this, "UpdatePlayerStats" );
		}
		if( GUILayout.Button( "Reset Collect Bonus", GUILayout.Height( 88 ) ) )
		{
			// DateTime.Today is local midnight, so the last collect time becomes 20:00 on the
			// previous day.
			App.Player.last_daily_credits = DateTime.Today.AddHours( -4 );
			App.Player.SaveState();
			CloseWindow();
		}
		if( GUILayout.Button( "Reset More Games Bonus", GUILayout.Height( 88 ) ) )
		{
			Debug.LogWarning("CS: RESET MORE GAMES");
			App.Player.Properties.ResetLastMoreGames();
		}
        // Drawn only when a GameController instance exists; the label shows the current bet mode
        // and low-credits threshold.
        if (GameController.Instance)
        {
            //Reset Currency Mode stuff
            if (GUILayout.Button("Reset Currency Mode (" + CurrencyMode.getCreditBetMode() + ")\n& Low Credits Threshold (" + GameController.Instance.lowCreditsThreshold + ")", GUILayout.Height(88)))
            {
                CurrencyMode.resetData();
                GameController.Instance.ForceRecalculateLowCreditsThreshold();
            }
        }

        GUILayout.EndHorizontal();
        GUILayout.Label("__ Force Next Deal To Be: _____");
		// Each hand button stores its index in debugHandType on GameController.Instance, from 0
		// for Pair to 10 for wild deuces, and then closes the panel.
		if ( GUILayout.Button( "Pair", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 0;
			CloseWindow();
		}
		if (GUILayout.Button( "2 Pair", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 1;
			CloseWindow();
		}
		if ( GUILayout.Button( "3 of a Kind", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 2;
			CloseWindow();
		}
		if ( GUILayout.Button( "Straight", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 3;
			CloseWindow();
		}
		if ( GUILayout.Button( "Flush", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 4;
			CloseWindow();
		}
		if ( GUILayout.Button( "Full House", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 5;
			CloseWindow();
		}
		if ( GUILayout.Button( "4 of a Kind", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 6;
			CloseWindow();
		}
		if ( GUILayout.Button( "Straight Flush", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 7;
			CloseWindow();
		}
		if ( GUILayout.Button( "Royal Flush", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 8;
			CloseWindow();
		}
		if ( GUILayout.Button( "4 Deuces", GUILayout.Height( 88 ) ) )
		{
			GameController.Instance.debugHandType = 9;
			CloseWindow();
		}
        if (GUILayout.Button("Use 2's as wild cards", GUILayout.Height(88)))
        {
            GameController.Instance.debugHandType = 10;
            CloseWindow();
        }
		GUILayout.Label( "__ Game Specific _____" );
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Add Keys", GUILayout.Height(88)))
        {
            App.Player.Properties.keys += 10;
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
        }
        if (GUILayout.Button("Add Egg", GUILayout.Height(88)))
        {
            App.Player.Properties.AddEgg();
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
        }

		GUILayout.EndHorizontal();

		if( GUILayout.Button( "Next LTO", GUILayout.Height( 88 ) ) )
		{
			// Turns on the QA override and advances it to the next window before asking
			// ConnectionlessPopupManager to show the limited-time package.
			LimitedTimePackage.QA_HACK_ENABLED = true;
			LimitedTimePackage.QA_HACK_NEXT_WINDOW++;
			ConnectionlessPopupManager.EnableWindow<LimitedTimePackage>( 128, true );
		}

		if( GUILayout.Button( "Force Rate", GUILayout.Height( 88 ) ) )
		{
			// Each Force button sets its own RatingsFlow flag before enabling the RatingsFlow
			// popup, with the same arguments as the LTO button.
			RatingsFlow.ForceShowRate = true;
			ConnectionlessPopupManager.EnableWindow<RatingsFlow>( 128, true );
		}

		if( GUILayout.Button( "Force Recommend", GUILayout.Height( 88 ) ) )
		{
			RatingsFlow.ForceShowRecommend = true;
			ConnectionlessPopupManager.EnableWindow<RatingsFlow>( 128, true );
		}

		if( GUILayout.Button( "Force G+1", GUILayout.Height( 88 ) ) )
		{
			RatingsFlow.ForceShowGoogle = true;
			ConnectionlessPopupManager.EnableWindow<RatingsFlow>( 128, true );
		}

		if( GUILayout.Button( "Force Happy Friday", GUILayout.Height( 88 ) ) )
		{
			MonoSingleton<VipRecognitionFriday>.Instance.DebugGameGrantFridayGift();
		}

		GUILayout.Label("__ Cheats _______");
		GUILayout.BeginHorizontal();
        // Found by a scene search rather than through GameController.Instance; the jackpot toggle
        // is drawn only when one is found, and its label names the action a click will take.
        GameController gameController = UnityEngine.Object.FindObjectOfType<GameController>() as GameController;
        if (gameController != null)
        {
            if (GUILayout.Button(gameController.jackpotCheat ? "Turn off Jackpot easy win" : "Turn on Jackpot easy win", GUILayout.Height(88)))
            {
                gameController.jackpotCheat = !gameController.jackpotCheat;
            }
        }
        // Button is evaluated first, so it is drawn on every pass and the layout stays steady; the
        // action runs only when GameController.Instance exists.
        if (GUILayout.Button("Trigger incentive ads", GUILayout.Height(88)) && GameController.Instance)
        {
            AdsWrapper.ForceAdsToShow();
            GameController.Instance.TriggerIncentiveAds();
            CloseWindow();
        }

        if (GUILayout.Button("Make Purchaser", GUILayout.Height(88)))
        {
            App.Player.TotalPurchase = 90;
            App.Player.SaveState();
        }

        if (GUILayout.Button("Reset Purchaser", GUILayout.Height(88)))
        {
            App.Player.TotalPurchase = 0;
            App.Player.MaxItemPurchased = " ";
            App.Player.VipPonts = 0;
            App.Player.no_ads = 0;
            App.Player.SaveState();
        }
        
        if (GUILayout.Button("--VIP", GUILayout.Height(88)))
        {
            // Does nothing at level 1 or below; otherwise points are set to what
            // GetRequiredPointsByIndex returns for index level − 2, e.g. level 3 reads index 1.
            if (VipHandler.Instance.GetVIPLevel(-1) <= 1)
            {
                return;
            }
            App.Player.VipPonts = VipHandler.Instance.GetRequiredPointsByIndex(VipHandler.Instance.GetVIPLevel(-1) - 2);
            // Refreshes the store tabs and both the VIP and stats listeners, then opens the
            // credits buy window.
            StoreViewUI.GetInstance().RefreshTabs();
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
            StoreController.GetInstance().ShowBuyWindow(Consumable.credits, "none");
        }
        if (GUILayout.Button("Reset VIP", GUILayout.Height(88)))
        {
			 App.Player.VipPonts =0;
			 App.Player.SaveState();
			StoreViewUI.GetInstance().RefreshTabs();
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
        }
        
        if (GUILayout.Button("VIP++", GUILayout.Height(88)))
        {
            // Does nothing at the maximum level; otherwise adds GetTotalPointsToEarnThisLevel for
            // the current level to the player's points.
            if (VipHandler.Instance.GetVIPLevel(-1) >= VipHandler.Instance.GetMaxVIPLevel())
            {
                return;
            }
            App.Player.VipPonts += VipHandler.Instance.GetTotalPointsToEarnThisLevel(-1);
			StoreViewUI.GetInstance().RefreshTabs();
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
            NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
            StoreController.GetInstance().ShowBuyWindow(Consumable.credits, "none");
        }
        // The toggle returns its new state on each pass, so writing it back keeps the static flag
        // and the checkbox in sync.
        ScratchCardHandler.toggleIter = GUILayout.Toggle(ScratchCardHandler.toggleIter, "Toggle Scratcher Iteration", GUILayout.Height(88));
        if (GUILayout.Button("Reset Free Store Package", GUILayout.Height(88)))
        {
			// Clears the free-item PlayerPrefs flag and the purchase total before the store tabs
			// are refreshed.
			PlayerPrefs.SetInt("player_got_free_item", 0);
			App.Player.TotalPurchase = 0;

			//Refresh section if we're in any to show the changes
			MonoSingleton<StoreViewUI>.Instance.RefreshTabs();
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
		// Label and action read the same AdsWrapper check, so the label names what a click will
		// do; each of the three ad buttons flips between forcing and restoring.
		if (GUILayout.Button( AdsWrapper.AdsHacked() ? "Restore ads logic" : "Force ads to show", GUILayout.Height(88)))
		{
            if (AdsWrapper.AdsHacked())
            {
                AdsWrapper.RestoreAdsLogic();
            }
            else
            {
                AdsWrapper.ForceAdsToShow();
            }
		}
        if (GUILayout.Button( AdsWrapper.ChartboostForced() ? "Restore Chartboost logic" : "Force Chartboost ads", GUILayout.Height(88)))
		{
            if (AdsWrapper.ChartboostForced())
            {
                AdsWrapper.RestoreChartboostLogic();
            }
            else
            {
                AdsWrapper.ForceChartboostOnly();
            }
		}
        if (GUILayout.Button( AdsWrapper.ApplovinForced() ? "Restore Applovin logic" : "Force Applovin ads", GUILayout.Height(88)))
		{
            if (AdsWrapper.ApplovinForced())
            {
                AdsWrapper.RestoreApplovinLogic();
            }
            else
            {
                AdsWrapper.ForceApplovinOnly();
            }
		}
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        // Read on every pass to build the button label.
        string version = DeviceIdPlugin.GetClientVersion();
        if (GUILayout.Button("Reset VersionCode to " + version, GUILayout.Height(88)))
        {
            UpdatePrompt.DebugResetPlayerStatsVersion();
        }
        GUILayout.EndHorizontal();

        if (gCon != null)
        {
            // Binds the toggle directly to gCon.forceBigWinDebug; it is not drawn while gCon is
            // unassigned.
            gCon.forceBigWinDebug = GUILayout.Toggle(gCon.forceBigWinDebug, "Force Flush", GUILayout.Height(88));
        }

		GUILayout.BeginHorizontal();
		GUILayout.Box( "Frames Per Second : ");
		if ( GUILayout.Button( "Show", GUILayout.Height( 88 ) ) )
			transform.parent.SendMessage("ShowFPS");
		if ( GUILayout.Button( "Hide", GUILayout.Height( 88 ) ) )
			transform.parent.SendMessage("HideFPS");
		GUILayout.EndHorizontal();

		GUILayout.Label( "Toggle:" );
		// One button per togglable object; its label shows the current active state and a click
		// flips it, so every array entry must be non-null.
		for ( int i = 0; i < togglables.Length; i++ )
		{
			if ( togglables[i].activeSelf )
			{
				if ( GUILayout.Button( togglables[i].name + ": on", GUILayout.Height( 88 ) ) )
				{
					NGUITools.SetActive( togglables[i], false );
				}
			}
			else if ( GUILayout.Button( togglables[i].name + ": off", GUILayout.Height( 88 ) ) )
			{
				NGUITools.SetActive( togglables[i], true );
			}
		}

        GUILayout.EndScrollView();
        // Right column is 40 px taller than the left, e.g. 1016 px on a 1080 px screen.
        scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2, GUILayout.Width(windowSize.x / 2.1f), GUILayout.Height(windowSize.y - 64));
        GUILayout.Label("_________________");
        GUILayout.BeginHorizontal();
		if( GUILayout.Button( "Debug Backend (" + VPokerApp.GameName + "App)", GUILayout.Height( 48 ) ) )
		{
			// Same find-or-add pattern as the reset popup, so repeated clicks reuse one
			// DebugBackend.
			DebugBackend debugBackend = FindObjectOfType( typeof( DebugBackend ) ) as DebugBackend;
			if( debugBackend == null )
				debugBackend = gameObject.AddComponent<DebugBackend>();
			if( debugBackend != null )
				debugBackend.activate = true;
		}
		if ( GUILayout.Button( "Debug Events", GUILayout.Height( 48 ) ) )
		{
			AuditTracker auditTracker = FindObjectOfType( typeof( AuditTracker ) ) as AuditTracker;
			if( auditTracker == null )
			{
				// This local shadows the component's gameObject property, so the AuditTracker goes
				// on a new standalone object rather than on this one.
				GameObject gameObject = new GameObject();
				gameObject.AddComponent<AuditTracker>();
				auditTracker = gameObject.GetComponent<AuditTracker>();
			}
			if( auditTracker != null )
				auditTracker.activate = true;
			CloseWindow();
		}

        GUILayout.EndHorizontal();
        GUILayout.Label("_________________");
        // Status boxes are rebuilt from live values on every pass.
        GUILayout.Box("Player..credits: " + App.Player.credits
            + "\nPlayer..exp: " + App.Player.experience
            + "\nPlayer..videoRewardsAvailable: " + AdsWrapper.VideoRewardsAvailable()
            + "\nPlayer is purchaser: " + AdsWrapper.IsPurchaser()
            + "\n'Video rewards count: " + AdsWrapper.videoRewardsCount
            + "\nAds Wrapper  is init: " + AdsWrapper.initialized
            );
        GUILayout.Box(
            "Active windows: " + AbstractWindowsManager.Instance.DebugGetActiveWindowsCount() + 
            "\nQueued Windows: " + AbstractWindowsManager.Instance.DebugGetQueuedWindowsCount() + 
            "\n" + AbstractWindowsManager.Instance.DebugGetCurrentWindowName() + 
            "\n" + AbstractWindowsManager.Instance.DebugGetQueuedWindowsList() + "\n"
        );

        //perfomance metrics
        if (GUILayout.Button(
            "Quality: " + UnityEngine.QualitySettings.names[UnityEngine.QualitySettings.GetQualityLevel()]))
        {
            // Steps to the next quality level and wraps to 0 after the last, e.g. with 6 levels,
            // level 5 goes to 0.
            int level = UnityEngine.QualitySettings.GetQualityLevel() + 1;
            if (level > (UnityEngine.QualitySettings.names.Length - 1))
            {
                level = 0;
            }
            UnityEngine.QualitySettings.SetQualityLevel(level);
        }
        

        // Passing false reads memory without forcing a collection; "#,###" groups digits, e.g.
        // 12345678 shows as 12,345,678 in an English culture.
        var used = "GC.GetTotalMemory(): " + System.GC.GetTotalMemory(false).ToString("#,###");
        GUILayout.Box(used);
        // Shows the OS language and .NET cultures next to the stored i18n preference and the
        // language Localization is using.
        GUILayout.Box("System Language : " + Application.systemLanguage.ToString()
            + "\n System CultureInfo : " + CultureInfo.CurrentCulture.Name + " / " + CultureInfo.CurrentCulture.Parent.Name
            + "\n System CurrentUICulture : " + CultureInfo.CurrentUICulture.Name
            + "\n PlayerPrefs i18n: " + PlayerPrefs.GetString("i18n")
            + "\n Localization: " + localization.currentLanguage
            + "\n   \n");

        GUILayout.Box(
            "####### ADS INFO ####### " +
            "\n AdsWrapper.initialized: " + AdsWrapper.initialized +
            "\n AdsWrapper.gamesPlayed: " + AdsWrapper.gamesPlayed +
            "\n AdsWrapper.gamesToShowInterstitials: " + AdsWrapper.GamesToShowInterstitials +
            "\n AdsWrapper.InterstitialAdsEnabled(): " + AdsWrapper.InterstitialAdsEnabled() +
            " ... " +
            "\n ~~~~~ AdsWrapper.IsPurchaser(): " + AdsWrapper.IsPurchaser() +
            "\n ~~~~~ Purchased Remove Ads: " + (PlayerPrefs.GetInt("player_no_ads", 0) > 1) +
            "\n" +
            ""
            );
        GUILayout.Box(
            "%%%%%%% VIDEOS INFO %%%%%%% "+ 
            "\n AdsWrapper.videoRewardsAvailable(): " + AdsWrapper.VideoRewardsAvailable() +
            " ... " +
            "\n ***** Application.isEditor: " + Application.isEditor +
            "\n ***** AdsWrapper.IsPurchaser(): " + AdsWrapper.IsPurchaser() +
            "\n ***** AdsWrapper.videoRewardsCount: " + AdsWrapper.videoRewardsCount +
            "\n SponsorPayPluginManager.OffersAvailable: " + SponsorPayPlugin.OffersAvailable +
            ""
            );

        // FindObjectsOfTypeAll also returns inactive and asset objects, so every loaded UIFont is
        // listed, with dynamic fonts marked.
        var fonts = Resources.FindObjectsOfTypeAll(typeof(UIFont));
        var fontsDesc = "UIFonts (" + fonts.Length + ")\n";
        foreach(UIFont font in fonts)
        {
            fontsDesc += font.name + " " + (font.isDynamic ? "(*DYNAMIC)" : string.Empty)+ "\n";
        }

        GUILayout.Box(new GUIContent("UIFonts:\n " + fontsDesc));
        // Closes the right column, the two-column row and the full-screen area in the reverse
        // order of opening.
        GUILayout.EndScrollView();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Zeroes credits by subtracting the balance and then adds Economy.initialCredits, e.g. 7,500
    /// goes to 0 and then to the starting amount; level, XP and purchase total are also reset and
    /// saved, with no stats notification posted.
    /// </summary>
    public static void ResetPlayer()
    {
        App.Player.level = 1;
        App.Player.AddCredits(-App.Player.credits);
        App.Player.AddCredits(Economy.initialCredits);
        App.Player.experience = 0;
        App.Player.TotalPurchase = 0;
        App.Player.SaveState();
    }

    /// <summary>
    /// Sends OnDoubleClick to this object and its ancestors; where present,
    /// DebugGameTriggerBox.OnDoubleClick flips the debug panel's visibility.
    /// </summary>
    public void CloseWindow()
    {
        SendMessageUpwards("OnDoubleClick");
    }
}
