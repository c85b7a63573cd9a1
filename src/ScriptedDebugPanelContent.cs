/*
 * Builds and runs an in-game debug and cheat panel. generate() creates collapsible sections of
 * buttons, checkboxes and labels with the ScriptedUI builders, and attaches each control's click
 * or state-change event to one of the handlers below. Most handlers change state on App.Player,
 * the SlotsEngine singleton, the video poker GameController or static cheat flags. They then save
 * and post an "UpdatePlayerStats" notification, which this same object observes to refresh its
 * labels. Some buttons are kept in fields only so that a shared handler can tell which one was
 * pressed by comparing the sender. generate must run before UpdatePlayerStats, SetFixedResults or
 * the date and time handlers, because the labels and buttons they use are created there.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

/// <summary>
/// Gets its Generate* builders for sections, tables, grids and floating HUDs from ScriptedUI.
/// Public and serialized fields are scene references set in the Inspector. The private label,
/// button and HUD fields are filled only by generate.
/// </summary>
public class ScriptedDebugPanelContent : ScriptedUI
{

	/// <summary>
	/// These label references are returned by generate and stay null until it runs, so
	/// UpdatePlayerStats depends on generate having run first.
	/// </summary>
	private ScriptedLabel playerCredits;
	private ScriptedLabel playerCoins;
	private ScriptedLabel playerKeys;
	private ScriptedLabel playerEggs;
	private ScriptedLabel playerLevel;
	private ScriptedLabel playerVipLevel;

	private ScriptedLabel lastLoad;
	private ScriptedLabel rngBoostedSpins;
	private ScriptedLabel earlySessionSpins;
	private ScriptedLabel bonusWheelBoosted;
	private ScriptedLabel engagementSpins;
	private ScriptedLabel incentiveDay;
	private ScriptedLabel forceBigWin;
	private ScriptedLabel forceWheelJackpot;
	private ScriptedLabel forceTenXFreeSpin;
	private ScriptedLabel giveSixtyFTUXSpins;

	private ScriptedLabel currentDate;
	private ScriptedLabel timeScaleValue;

	private ScriptedLabel githubLog;
	/// <summary>
	/// AddDays matches the clicked sender against these buttons by reference. The two Quiet buttons
	/// are the only ones that pass false as DateTimeCheat.AddDays' second argument.
	/// </summary>
	private GameObject minus21days;
	private GameObject plus21days;
	private GameObject minus14days;
	private GameObject plus14days;
	private GameObject minus1days;
	private GameObject plus1days;
	private GameObject minus1daysQuiet;
	private GameObject plus1daysQuiet;

	/// <summary>
	/// TimeScaleSliderChange compares the clicked sender against these buttons, and each one maps
	/// to a single fixed Time.timeScale value.
	/// </summary>
	private GameObject timePlusQuarter;
	private GameObject timePlusHalf;
	private GameObject timePluseThreeQuarter;
	private GameObject timeOne;
	private GameObject timePlusOneAndHalf;
	private GameObject timePlusTwo;

	/// <summary>
	/// generate creates these floating HUDs under OtherDebugsParent. The tracker HUD is shared by
	/// the Github, Trackers, Ads &amp; Videos and Purchases buttons, and each adds its own titled
	/// entry to it.
	/// </summary>
	private ScriptedFloatingHud playerInfoDynamicHUD;
	private ScriptedFloatingHud trackersInfoDynamicHUD;
	private ScriptedFloatingHud vipFridayDynamicHUD;
	
	/// <summary>
	/// ShowLevelSelector toggles the level camera and level selector together. The debug panels
	/// below are opened by the Debug HUDs buttons, which check most of these references before use
	/// and log an error when one is missing.
	/// </summary>
	public Camera levelCamera;
	public Transform levelSelector;
	public Transform languageSelector;
	public UILabel SeasonalSaleStatusLabel;
	
	public Transform OtherDebugsParent;
	public UIPanel debugFPSPanel;
	public UIPanel debugMemoryPanel;

	public DebugInfoPanel debugInfoPanel;
	public DebugSlotsEngine debugSlotsEngine;
	public DebugLastHit debugLastHit;
	public DebugQueuedWindows debugQueuedWindowsPanel;

	/// <summary>
	/// ExitApp shows this window and counts down in this label before the application quits.
	/// </summary>
	[SerializeField] GameObject exitingAppWindow;
	[SerializeField] UILabel exitingAppLabel;

	/// <summary>
	/// Holds one button per reel, in reel order, built in generate. SetFixedResults reads the label
	/// of button i as the forced symbol for reel i, so the list must have at least numberOfReels
	/// entries.
	/// </summary>
	List<GameObject> reelButtons = new List<GameObject>();
	
	/// <summary>
	/// Colors are written as 0–255 channel values and scaled to Unity's 0–1 range by To, so 37
	/// becomes 37/255 ≈ 0.145.
	/// </summary>
	Color section_lightBlue    = new Color(To ( 37),  To (210), To (210));
	Color section_lightGreen   = new Color(To ( 74),  To (218), To ( 46));
	Color section_lightYellow  = new Color(To (243),  To (246), To ( 69));
	Color section_orange       = new Color(To (255),  To (174), To (  0));
	Color section_lightPurple  = new Color(To (125),  To (  0), To (255));
	Color section_pink         = new Color(To (209),  To (  0), To (255));
	Color section_red          = new Color(To (214),  To (  0), To (  0));
	Color section_white        = Color.white;
	Color section_blue         = new Color(To ( 47),  To (129), To (255));
	Color section_green        = new Color(To ( 25),  To (124), To (  0));

	Color button_lightYellow   = new Color(To (243), To(246), To ( 69));
	Color button_orange        = new Color(To (255), To(174), To (  0));
	Color button_lightPurple   = new Color(To (125), To (  0), To (255));
	Color button_pink          = new Color(To (251), To (184), To (255));
	Color button_blue          = new Color(To ( 47), To (129), To (255));

	/// <summary>
	/// The parameter is a float, so this is float division: To(128) is about 0.502, not the 0 that
	/// integer division would give.
	/// </summary>
	public static float To(float _255) { return _255 / 255; }
	
	private void Awake()
	{
		// Registers for "UpdatePlayerStats" posts, including the ones this panel's own handlers
		// send. The matching removal in OnDestroy keeps a destroyed panel from staying registered.
		NotificationCenter.DefaultCenter.AddObserver(this, "UpdatePlayerStats");
	}
	           
	private void OnDestroy(){
		NotificationCenter.DefaultCenter.RemoveObserver(this, "UpdatePlayerStats");
	}

	/// <summary>
	/// Copies credits, keys, level and VIP level into their labels. All four labels are created by
	/// generate, so a notification that arrives before generate would find them null.
	/// </summary>
	public void UpdatePlayerStats()
	{
		playerCredits.Label.text  = App.Player.credits.ToString();
		playerKeys.Label.text = App.Player.Properties.keys.ToString();
		playerLevel.Label.text    = App.Player.level.ToString();
		playerVipLevel.Label.text = VipHandler.Instance.GetVIPLevel().ToString();
	}

	/// <summary>
	/// Builds the whole panel from top to bottom. Sections appear in the order they are generated,
	/// and each control's handler is attached right after the control is created. It reads
	/// GameController.Instance and the slots engine's reel count while building, so which controls
	/// appear depends on the scene at call time.
	/// </summary>
	public void generate()
	{
		// collect info
		{
			ScriptedCollapsibleSection collectInfoSection = GenerateCollapsibleSection(section_lightBlue, "Plugin Tracker");

			ScriptedTable column = collectInfoSection.GenerateTable(2, UITable.Direction.Down, 20 , 20 , false, true, false);

			GameObject githubInfoButton = column.GenerateButton("Github Log", button_pink, 0, 80, 0, 0);
			UIEventListener.Get(githubInfoButton).onClick += OnClickGithubInfoPanel;

			GameObject trackersInfoButton = column.GenerateButton("Trackers", button_pink, 0, 80, 0, 0);
			UIEventListener.Get(trackersInfoButton).onClick += OnClickTrackersInfoPanel;
			
			ScriptedTable column2 = collectInfoSection.GenerateTable(2, UITable.Direction.Down, 20 , 20 , false, true, false);

			GameObject adNetworksInfoButton = column2.GenerateButton("Ads & Videos", button_pink, 0, 80, 0, 0);
			UIEventListener.Get(adNetworksInfoButton).onClick += OnClickAdNetworksInfoPanel;

			GameObject purchaseBridgeInfoButton = column2.GenerateButton("Purchases", button_pink, 0, 80, 0, 0);
			UIEventListener.Get(purchaseBridgeInfoButton).onClick += OnClickPurchaseBridgeInfoPanel;

			// The tracker HUD starts empty; the four buttons above add its entries later. The
			// player-info HUD gets its rows now, and the "\n" values add a blank line after some
			// rows to group them.
			trackersInfoDynamicHUD = GenerateScriptedFloatingHud("Tracker HUD", OtherDebugsParent);

			playerInfoDynamicHUD = GenerateScriptedFloatingHud("Random HUD", OtherDebugsParent);
			playerInfoDynamicHUD.AddInfo("PLAYER INFO", string.Empty);
			playerInfoDynamicHUD.AddInfo("last load", "\n");
			playerInfoDynamicHUD.AddInfo("in FTUX", string.Empty);
			playerInfoDynamicHUD.AddInfo("RNG boosted spins", string.Empty);
			playerInfoDynamicHUD.AddInfo("early session spins", string.Empty);
			playerInfoDynamicHUD.AddInfo("next bonus wheel boosted", "\n");
			playerInfoDynamicHUD.AddInfo("engagement spins", string.Empty);
			playerInfoDynamicHUD.AddInfo("engagement incentive day", string.Empty);
			playerInfoDynamicHUD.AddInfo(" force big win", string.Empty);
			playerInfoDynamicHUD.AddInfo(" force wheel jackpot", string.Empty);
			playerInfoDynamicHUD.AddInfo(" force 10x freespin", string.Empty);
			playerInfoDynamicHUD.AddInfo(" give 60 RNG spins", "\n");
			playerInfoDynamicHUD.AddInfo("lucky day", string.Empty);
			playerInfoDynamicHUD.AddInfo("lucky day chances", string.Empty);
			playerInfoDynamicHUD.AddInfo("lucky day purchase made", "\n");
			playerInfoDynamicHUD.AddInfo("device id", string.Empty);
			playerInfoDynamicHUD.AddInfo("last/curr app ver", string.Empty);

			vipFridayDynamicHUD = GenerateScriptedFloatingHud("VIP HUD", OtherDebugsParent);
		}

		// section general
		{
			ScriptedCollapsibleSection section_general = GenerateCollapsibleSection(section_lightGreen, "General");

	            ScriptedTable section_general_table = section_general.GenerateTable(2, UITable.Direction.Down, 20 , 20 , false, true, false);

	            GameObject button_machine = section_general_table.GenerateButton("Machines", button_orange, 0, 80, 0, 0);
	            // Besides toggling the level selector, the Machines handler also hides this debug
	            // panel.
	            UIEventListener.Get(button_machine).onClick += ShowLevelSelector;		        

	            GameObject button_language = section_general_table.GenerateButton("Languages", button_orange, 0, 80, 0, 0);
	            UIEventListener.Get(button_language).onClick += ShowLanguageSelector;  
		}

		// section player
		{
			ScriptedCollapsibleSection section_player = GenerateCollapsibleSection(section_lightYellow, "Player");
	            
	            ScriptedTable section_player_table_levelInfo = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);
	            section_player_table_levelInfo.GenerateLabel("Level: ", 275);
	            playerLevel = section_player_table_levelInfo.GenerateLabel("no Level info!", 275);

	            ScriptedTable section_player_table_level = section_player.GenerateTable(3, UITable.Direction.Down, 10 , 20 , false, true, false);

	            // The level row holds the minus and plus buttons. Reset Player is added to the
	            // section itself, between them, not to the row table.
	            GameObject button_minusLevel = section_player_table_level.GenerateButton("    -   ", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_minusLevel).onClick += OnLevelDownButtonClicked;
	 
	            GameObject button_resetPlayer = section_player.GenerateButton("Reset Player", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_resetPlayer).onClick += OnResetPlayerButtonClicked;           
	            
	            GameObject button_plusLevel = section_player_table_level.GenerateButton("   +   ", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_plusLevel).onClick += OnLevelUpButtonClicked;
	            
	            // Credits, keys and eggs each get a label row followed by a two-button row: Reset
	            // plus a doubling or adding button.
	            ScriptedTable section_player_table_creditInfo = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);
	            section_player_table_creditInfo.GenerateLabel("Credits:", 275);
	            playerCredits = section_player_table_creditInfo.GenerateLabel("no Credits info!", 275);
	            
	            ScriptedTable section_player_table_credit = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);
	            
	            GameObject button_ResetCredit = section_player_table_credit.GenerateButton("Reset", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_ResetCredit).onClick += ResetCreditsButtonClicked;
	            
	            GameObject button_DoubleCredit = section_player_table_credit.GenerateButton("2X", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_DoubleCredit).onClick += DoubleCreditsButtonClicked;

	            ScriptedTable section_player_table_keyInfo = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);
	            section_player_table_keyInfo.GenerateLabel("Keys:", 275);
	            playerKeys = section_player_table_keyInfo.GenerateLabel("no Keys info!", 275);
	            
	            ScriptedTable section_player_table_key = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);
	            
	            GameObject button_ResetKey = section_player_table_key.GenerateButton("Reset", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_ResetKey).onClick += ResetKeysButtonClicked;

	            GameObject button_DoubleKey = section_player_table_key.GenerateButton("2X", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_DoubleKey).onClick += DoubleKeysButtonClicked;

	            ScriptedTable section_player_table_eggInfo = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);
	            section_player_table_eggInfo.GenerateLabel("Eggs:", 275);
	            playerEggs = section_player_table_eggInfo.GenerateLabel("no Eggs info!", 275);
	            
	            ScriptedTable section_player_table_egg = section_player.GenerateTable(2, UITable.Direction.Down, 10 , 20 , false, true, false);

				GameObject button_ResetEgg = section_player_table_egg.GenerateButton("Reset", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_ResetEgg).onClick += ResetEggsButtonClicked;

	            GameObject button_AddEgg = section_player_table_egg.GenerateButton("Add Egg", button_blue, 0, 80, 0, 0);
	            UIEventListener.Get(button_AddEgg).onClick += AddEggButtonClicked;

		}

		// section Menu
		{
			ScriptedCollapsibleSection section_mainmenu = GenerateCollapsibleSection(section_orange, "Main Menu/Lobby");

	            ScriptedTable section_mainmenu_table_machine = section_mainmenu.GenerateTable(2, UITable.Direction.Down, 10 , 10 , false, true, false);

	            section_mainmenu.GenerateSpace(10, 10);
	            
	            ScriptedTable section_mainmenu_table_notificationForce = section_mainmenu.GenerateTable(1, UITable.Direction.Down, 10 , 10 , false, true, false);
	            section_mainmenu_table_notificationForce.GenerateLabel("Force Notifications", 550);

	            GameObject button_ForceNotification = section_mainmenu_table_notificationForce.GenerateButton("Set", button_lightPurple, 0, 80, 0, 0);
	            UIEventListener.Get(button_ForceNotification).onClick += ForceNotifications;


			// This uses UnityEngine.Object truthiness: the video poker cheats section is built
			// only when a GameController exists as generate runs. Its handlers then use
			// GameController.Instance without checking it.
			if (GameController.Instance)
			{
								ScriptedCollapsibleSection section_cheats2 = GenerateCollapsibleSection(section_orange, "Vpoker Cheats");
								
								ScriptedTable section_cheats_table_ForceIncentiveAd = section_cheats2.GenerateTable(1, UITable.Direction.Down, 10 , 10 , false, true, false);

								GameObject button_ForceIncentiveAd = section_cheats_table_ForceIncentiveAd.GenerateButton("Trigger Incentive Ad", button_lightPurple, 0, 80, 0, 0);
								UIEventListener.Get(button_ForceIncentiveAd).onClick += TriggerIncentiveAdClicked;

								// Reset Scrapbook
								GameObject button_ResetScrapbook = section_cheats_table_ForceIncentiveAd.GenerateButton("Reset Scrapbooks", button_lightPurple, 0, 80, 0, 0);
								UIEventListener.Get(button_ResetScrapbook).onClick += ResetScrapbookClicked;

				// hand section
				            section_cheats_table_ForceIncentiveAd.GenerateLabel("Add Experience", 500);
				            GameObject button_ForceExp = section_cheats_table_ForceIncentiveAd.GenerateButton("Add 10% Exp", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceExp).onClick += AddExp;
				            
				            section_cheats_table_ForceIncentiveAd.GenerateLabel("Force Next Deal", 500);

				            // Each Force button stores a hand-type code in
				            // GameController.Instance.debugHandType. The code for each hand is set
				            // in its handler further down.
				            GameObject button_ForcePair = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Pair", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForcePair).onClick += ForcePairClicked;
				            
				            GameObject button_ForceTwoPair = section_cheats_table_ForceIncentiveAd.GenerateButton("Force 2 Pair", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceTwoPair).onClick += ForceTwoPairClicked;
				            
				            GameObject button_ForceThreeOfAKind = section_cheats_table_ForceIncentiveAd.GenerateButton("Force 3 of a Kind", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceThreeOfAKind).onClick += ForceThreeOfAKindClicked;							
				            
				            GameObject button_ForceStraight = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Straight", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceStraight).onClick += ForceStraightClicked;
				            
				            GameObject button_ForceFlush = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Flush", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceFlush).onClick += ForceFlushClicked;
				            
				            GameObject button_ForceFullHouse = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Full House", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceFullHouse).onClick += ForceFullHouseClicked;
				            
				            GameObject button_ForceFourOfAKind = section_cheats_table_ForceIncentiveAd.GenerateButton("Force 4 of a Kind", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceFourOfAKind).onClick += ForceFourOfAKindClicked;
				            
				            GameObject button_ForceStraightFlush = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Straight Flush", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceStraightFlush).onClick += ForceStraightFlushClicked;
				            
				            GameObject button_ForceRoyalFlush = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Royal Flush", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceRoyalFlush).onClick += ForceRoyalFlushClicked;
				            
				            GameObject button_ForceFourDeuces = section_cheats_table_ForceIncentiveAd.GenerateButton("Force 4 Deuces", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceFourDeuces).onClick += ForceFourDeucesClicked; 
							
				            GameObject button_ForceTwoDeuces = section_cheats_table_ForceIncentiveAd.GenerateButton("Force 2 Deuces", button_lightPurple, 0, 80, 0, 0);
				            UIEventListener.Get(button_ForceTwoDeuces).onClick += ForceTwoDeucesClicked; 

			            GameObject button_ForceWildRoyal = section_cheats_table_ForceIncentiveAd.GenerateButton("Force Wild Royal", button_lightPurple, 0, 80, 0, 0);
			            UIEventListener.Get(button_ForceWildRoyal).onClick += ForceWildRoyalClicked; 
			}

			ScriptedCollapsibleSection section_cheatsSlotsLite = GenerateCollapsibleSection(section_blue, "Slots Lite Cheats");

				ScriptedTable section_cheats_table_forceFreeSpins = section_cheatsSlotsLite.GenerateTable( 2, UITable.Direction.Down, 10 , 10 , false, true, false );

				// These checkboxes start unchecked whatever the engine flags currently hold.
				// Toggling one writes the new state straight to the SlotsEngine singleton.
				ScriptedCheckbox forceFreeSpinsCheckbox = section_cheats_table_forceFreeSpins.GenerateCheckbox(false, true, false);
				forceFreeSpinsCheckbox.Checkbox.onStateChange += ToggleForceFreeSpinsButtonClicked;
				forceFreeSpinsCheckbox.gameObject.SetActive(true);
				section_cheats_table_forceFreeSpins.GenerateLabel("Force Free Spins", 300);
				
				ScriptedTable section_cheats_table_forceFixedLine = section_cheatsSlotsLite.GenerateTable( 2, UITable.Direction.Down, 10 , 10 , false, true, false );

				ScriptedCheckbox forceFixedLineCheckbox = section_cheats_table_forceFixedLine.GenerateCheckbox(false, true, false);
				forceFixedLineCheckbox.Checkbox.onStateChange += ToggleForceLineButtonClicked;
				forceFixedLineCheckbox.gameObject.SetActive(true);
				section_cheats_table_forceFixedLine.GenerateLabel("Force Fixed Line", 300);
				
				section_cheatsSlotsLite.GenerateSpace(20, 20);
				// Reading the SlotsEngine singleton here creates it if it does not exist yet. The
				// machine's reel count sets both the grid width and how many symbol buttons are
				// made.
				int numberOfReels = MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.numberOfReels;
				ScriptedGrid section_cheats_table_fixedResultsButtons = section_cheatsSlotsLite.GenerateGrid(UIGrid.Arrangement.Horizontal, UIGrid.Center.Horizontal, numberOfReels , 100, 100 , false, true);

				// Each reel button starts with the label "07" and steps through the machine's
				// symbols on each click via OnSetToNextSymbol. The handler is attached to the
				// button just added, taken from the end of the list.
				for(int q=0; q<numberOfReels; q++)
				{
					reelButtons.Add( section_cheats_table_fixedResultsButtons.GenerateButton("07", Color.gray, 80, 80, 0, 0) );
					UIEventListener.Get(reelButtons[reelButtons.Count-1].gameObject).onClick += OnSetToNextSymbol;
				}

			ScriptedCollapsibleSection section_otherCheats = GenerateCollapsibleSection(section_lightPurple, "Other Cheats");

				GameObject button_resetBonusCollect = section_otherCheats.GenerateButton("Reset Bonus Collect", button_lightPurple, 0, 80, 0, 0);
				UIEventListener.Get(button_resetBonusCollect).onClick += ResetBonusCollect;

				GameObject button_resetMoreGamesBonus = section_otherCheats.GenerateButton("Reset More Games Bonus", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_resetMoreGamesBonus).onClick += ResetMoreGamesClick;

				GameObject button_refreshFreeVipPerk = section_otherCheats.GenerateButton("Refresh Complimentary VIP Perk", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_refreshFreeVipPerk).onClick += RefreshVipPerk;
			
				section_otherCheats.GenerateSpace(10, 40);

				ScriptedTable section_forceJackpotWheel = section_otherCheats.GenerateTable(2, UITable.Direction.Down, 10 , 10 , false, true, false);

				ScriptedCheckbox forceJackpotWheel = section_forceJackpotWheel.GenerateCheckbox(false, true, false);
				forceJackpotWheel.Checkbox.onStateChange += ToggleJackpotWheelButtonClicked;
				forceJackpotWheel.gameObject.SetActive(true);
				section_forceJackpotWheel.GenerateLabel("Force Jackpot Wheel", 300);

			section_otherCheats.GenerateSpace(10, 40);

				section_otherCheats.GenerateLabel("--- VIP Friday Hacks ---", 600);
				// This VIP HUD button and the one in Debug HUDs share the ShowVipDebug handler.
				GameObject vipTrigger = section_otherCheats.GenerateButton("VIP HUD", UnityEngine.Color.green, 0, 80);
				UIEventListener.Get(vipTrigger).onClick += ShowVipDebug;
				GameObject button_sendVipRecognitionFriday = section_otherCheats.GenerateButton("Send VIP Friday Award", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_sendVipRecognitionFriday).onClick += ShowVIPRecognitionFriday;
				GameObject button_resetVIPRecognitionFridays = section_otherCheats.GenerateButton("RESET FRIDAYS", button_blue, 0, 80, 0, 0);
				UIEventListener.Get(button_resetVIPRecognitionFridays).onClick += ResetVIPRecognitionFriday;
				section_otherCheats.GenerateLabel("(^ allows refresh-on-minimize ^)", 600);
				section_otherCheats.GenerateLabel("(^       date hacks to work        ^)", 600);
				section_otherCheats.GenerateLabel("(^  but will make BonusWheel  ^)", 600);
				section_otherCheats.GenerateLabel("(^        not work properly ;(        ^)", 600);
				section_otherCheats.GenerateLabel("--- End VIP Friday Hacks ---", 600);
				section_otherCheats.GenerateSpace(10, 40);

	            ScriptedGrid section_forceDoubledUp = section_otherCheats.GenerateGrid(UIGrid.Arrangement.Horizontal, UIGrid.Center.Both, 2, 220, 100);
	            section_forceDoubledUp.GenerateLabel("Force Win Double Up", 350);
	            
	            ScriptedCheckbox forceDoubledUp = section_forceDoubledUp.GenerateCheckbox(false, true, false);
	            // The checkbox is set before its handler is attached, so the current cheat value
	            // is shown without being written back through ToggleWinDoubleUpButtonClicked.
	            forceDoubledUp.Checkbox.isChecked = SlotsLiteGame.DubZilch.cheat;
	            forceDoubledUp.Checkbox.onStateChange += ToggleWinDoubleUpButtonClicked;

				section_otherCheats.GenerateSpace(100, 90);
		}

		//  FEATURES - THE REMAINING CHEAT SECTIONS
		{
			ScriptedCollapsibleSection section_debugHUDs = GenerateCollapsibleSection(section_pink, "Debug HUDs");
			
				GameObject button_debugInfoPanel = section_debugHUDs.GenerateButton("Debug Info Panel", Color.grey, 0, 80, 0, 0);
				UIEventListener.Get(button_debugInfoPanel).onClick += OnClickDebugInfoPanel;

		        GameObject button_randomHud = section_debugHUDs.GenerateButton("Player Info HUD", Color.yellow, 0, 80);
		        UIEventListener.Get(button_randomHud).onClick += OnClickRandomHud;

		        GameObject button_queuedWindows = section_debugHUDs.GenerateButton("See Queued Windows", Color.grey, 0, 80);
		        UIEventListener.Get(button_queuedWindows).onClick += OnClickDebugQueuedWindows;

				GameObject button_vipDebugHUD = section_debugHUDs.GenerateButton("VIP HUD", UnityEngine.Color.green, 0, 80);
				UIEventListener.Get(button_vipDebugHUD).onClick += ShowVipDebug;

		        GameObject button_debugSlotsEngine = section_debugHUDs.GenerateButton("Slots Engine", Color.grey, 0, 80);
		        UIEventListener.Get(button_debugSlotsEngine).onClick += OnClickDebugSlotsEngine;

		        GameObject button_debugLastHit = section_debugHUDs.GenerateButton("Last Hit Window", Color.grey, 0, 80);
		        UIEventListener.Get(button_debugLastHit).onClick += OnClickDebugLastHit;

				GameObject button_debugBackend = section_debugHUDs.GenerateButton("Debug Backend", Color.grey, 0, 80);
				UIEventListener.Get(button_debugBackend).onClick += DebugBackend;

				GameObject button_debugEvents = section_debugHUDs.GenerateButton("Debug events", Color.grey, 0, 80);
				UIEventListener.Get(button_debugEvents).onClick += DebugEvents;

				GameObject button_fps = section_debugHUDs.GenerateButton("Frame Rate: SHOW", Color.grey, 0, 80);
		        UIEventListener.Get(button_fps).onClick += OnToggleFPS;

				GameObject button_memory = section_debugHUDs.GenerateButton("Memory Use: SHOW", Color.grey, 0, 80);
		        UIEventListener.Get(button_memory).onClick += OnToggleMemoryUse;

			ScriptedCollapsibleSection section_economy = GenerateCollapsibleSection(section_red, "Economy");
			
				GameObject button_incrementBet = section_economy.GenerateButton("Increment Bet", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_incrementBet).onClick += OnIncrementBet;
				GameObject button_decrementBet = section_economy.GenerateButton("Decrement Bet", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_decrementBet).onClick += OnDecrementBet;
				
				GameObject button_clearSampleData = section_economy.GenerateButton("Clear Sample Data", Color.white, 0, 80, 0, 0);
				UIEventListener.Get(button_clearSampleData).onClick += OnResetSamplingClick;

				// All four sampling buttons share OnSamplerButtonClick, which picks the spin count
				// from the clicked button's GameObject name.
				GameObject button_runSamples1K = section_economy.GenerateButton("Sample 1k Plays", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_runSamples1K).onClick += OnSamplerButtonClick;
				
				GameObject button_runSamples10K = section_economy.GenerateButton("Sample 10k Plays", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_runSamples10K).onClick += OnSamplerButtonClick;
				
				GameObject button_runSamples100K = section_economy.GenerateButton("Sample 100k Plays", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_runSamples100K).onClick += OnSamplerButtonClick;
				
				GameObject button_runSamples1M = section_economy.GenerateButton("Sample 1M Plays", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_runSamples1M).onClick += OnSamplerButtonClick;

			ScriptedCollapsibleSection section_purchases = GenerateCollapsibleSection(section_white, "Store");
			
				// Vip Level Addition/Subtraction
				ScriptedTable section_playerVipLevel = section_purchases.GenerateTable(2, UITable.Direction.Down, 10 , 10 , false, true, false);
				section_playerVipLevel.GenerateLabel("Vip Level : ", 300);
				// This placeholder text is replaced when UpdatePlayerStats runs at the end of
				// generate.
				playerVipLevel = section_playerVipLevel.GenerateLabel("25", 300);
				
				ScriptedTable section_player_table_vipLevel = section_purchases.GenerateTable(3, UITable.Direction.Down, 10 , 10 , false, true, false);
				
				GameObject button_minusVipLevel = section_player_table_vipLevel.GenerateButton(" - ", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_minusVipLevel).onClick += DeductVipLevel;
				
				GameObject button_resetVipLevel = section_player_table_vipLevel.GenerateButton("RESET", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_resetVipLevel).onClick += OnResetVipLevelButtonClicked;
				
				
				GameObject button_plusVipLevel = section_player_table_vipLevel.GenerateButton(" + ", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_plusVipLevel).onClick += AddVipLevel;

				// Other Cheat stuff
				ScriptedTable section_cheatScratcherIteration = section_purchases.GenerateTable(2, UITable.Direction.Down, 10 , 10, false, true, false);
				section_cheatScratcherIteration.GenerateLabel("Scratcher Iteration Cheat: ", 300);
				// The checkbox state is copied into ScratchCardHandler's static toggle whenever it
				// changes.
				ScriptedCheckbox cheatScratcherIter = section_cheatScratcherIteration.GenerateCheckbox(false, true, false);
				cheatScratcherIter.Checkbox.onStateChange += ToggleScratcherIteration;
				
				ScriptedTable section_player_table_ltoWindow = section_purchases.GenerateTable(1, UITable.Direction.Down, 10 , 10 , false, true, false);
				GameObject button_triggerNextLto = section_player_table_ltoWindow.GenerateButton("Next LTO", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_triggerNextLto).onClick += NextLTOButtonClicked;

				ScriptedTable section_resetPurchases = section_purchases.GenerateTable(1, UITable.Direction.Down, 10 , 10 , false, true, false);
				GameObject button_ResetPurchases = section_resetPurchases.GenerateButton("Reset Purchases", Color.red, 0, 80);
				UIEventListener.Get(button_ResetPurchases).onClick += ResetPurchasesButtonClicked;

				GameObject button_PurchaseNoAds = section_purchases.GenerateButton("Remove Ads: PURCHASE!", Color.red, 0, 80);
				UIEventListener.Get(button_PurchaseNoAds).onClick += PurchaseNoAds;

			ScriptedCollapsibleSection section_date = GenerateCollapsibleSection(section_blue, "Date & Time");
				ScriptedTable section_dateTable = section_date.GenerateTable(2, UITable.Direction.Down, 10 , 10 , false, true, false);
				section_dateTable.GenerateLabel("Simulated Date:", 300);
				// Shows the simulated date at build time; AddDays and OnResetDays refresh this
				// label after each change.
				currentDate = section_dateTable.GenerateLabel(DateTimeCheat.GetSimulatedDate(),300);

				ScriptedTable section_dateTable21 = section_date.GenerateTable(3, UITable.Direction.Down, 10 , 10 , false, true, false);
				// Every day button shares AddDays, which tells them apart by comparing the sender
				// with these stored fields.
				minus21days = section_dateTable21.GenerateButton("-21", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(minus21days).onClick += AddDays;				
				section_dateTable21.GenerateSpace(200, 10);
				plus21days = section_dateTable21.GenerateButton("+21", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(plus21days).onClick += AddDays;

				minus14days = section_dateTable21.GenerateButton("-14", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(minus14days).onClick += AddDays;
				section_dateTable21.GenerateSpace(200, 10);
				plus14days = section_dateTable21.GenerateButton("+14", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(plus14days).onClick += AddDays;

				ScriptedTable section_dateTable1 = section_date.GenerateTable(3, UITable.Direction.Down, 10 , 10 , false, true, false);
				minus1days = section_dateTable1.GenerateButton("-1", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(minus1days).onClick += AddDays;
				
				GameObject button_resetDays = section_dateTable1.GenerateButton("RESET", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_resetDays).onClick += OnResetDays;

				plus1days = section_dateTable1.GenerateButton("+1", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(plus1days).onClick += AddDays;
				
				section_date.GenerateLabel("(Minimize)",200);
				// This second row repeats -1, RESET and +1 under the "(Minimize)" label. Its day
				// buttons are the Quiet fields, to which AddDays passes false, while its RESET
				// uses the same OnResetDays as the row above.
				ScriptedTable section_dateTable1Quiet = section_date.GenerateTable(3, UITable.Direction.Down, 10 , 10 , false, true, false);
				minus1daysQuiet = section_dateTable1Quiet.GenerateButton("-1", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(minus1daysQuiet).onClick += AddDays;
				
				GameObject button_resetDays2 = section_dateTable1Quiet.GenerateButton("RESET", Color.red, 0, 80, 0, 0);
				UIEventListener.Get(button_resetDays2).onClick += OnResetDays;

				plus1daysQuiet = section_dateTable1Quiet.GenerateButton("+1", Color.blue, 0, 80, 0, 0);
				UIEventListener.Get(plus1daysQuiet).onClick += AddDays;

					// Runs the same countdown-and-quit coroutine as Reset Player but leaves player
					// data unchanged.
					GameObject button_resetGame = section_date.GenerateButton("RESTART GAME", Color.red, 0, 80, 0, 0);
					UIEventListener.Get(button_resetGame).onClick += doExitApp;

				ScriptedTable section_dateTable2 = section_date.GenerateTable(2, UITable.Direction.Down, 10 , 10 , false, true, false);
				section_dateTable2.GenerateLabel("TimeScale ", 300);
				// Shows "1.00 " until a time-scale button replaces it with the chosen value.
				timeScaleValue = section_dateTable2.GenerateLabel("1.00 ",200);
				
				ScriptedTable section_dateTable3 = section_date.GenerateTable(6, UITable.Direction.Down, 10 , 10 , false, true, false);
				// The buttons are stored in fields so TimeScaleSliderChange can match the sender.
				// Their handlers are attached only after all six buttons exist.
				timePlusQuarter = section_dateTable3.GenerateButton(".25", new Color( .25f, .25f , 1), 80,  80, 0, 0);
				timePlusHalf = section_dateTable3.GenerateButton(".5", new Color( .5f, .5f , .9f), 80,  80, 0, 0);
				timePluseThreeQuarter = section_dateTable3.GenerateButton(".75", new Color( .75f, .75f , .85f), 80,  80, 0, 0);
				timeOne = section_dateTable3.GenerateButton("1", new Color( .8f, .8f , .8f), 80,  80, 0, 0);
				timePlusOneAndHalf = section_dateTable3.GenerateButton("1.5", Color.red, 80,  80, 0, 0);
				timePlusTwo = section_dateTable3.GenerateButton("2", new Color( 1f, .35f , 0), 80,80, 0, 0);	

				UIEventListener.Get(timePlusQuarter).onClick += TimeScaleSliderChange;				
				UIEventListener.Get(timePlusHalf).onClick += TimeScaleSliderChange;
				UIEventListener.Get(timePluseThreeQuarter).onClick += TimeScaleSliderChange;
				UIEventListener.Get(timeOne).onClick += TimeScaleSliderChange;
				UIEventListener.Get(timePlusOneAndHalf).onClick += TimeScaleSliderChange;
				UIEventListener.Get(timePlusTwo).onClick += TimeScaleSliderChange;
			

			ScriptedCollapsibleSection section_ads = GenerateCollapsibleSection(section_green, "Ads");
				
				ScriptedTable section_ads_table = section_ads.GenerateTable(2, UITable.Direction.Down, 20 , 20 , false, true, false);

				// The ad buttons call static AdsWrapper methods that force ads in general, video
				// ads, or a single ad network only.
				GameObject button_ForceAds = section_ads_table.GenerateButton("Force Ads", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_ForceAds).onClick += ForceAdsToShow;

				GameObject button_ForceVideoAds = section_ads_table.GenerateButton("Video Ads", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_ForceVideoAds).onClick += ForceVideoAdsToShow;

				ScriptedTable section_networks_table = section_ads.GenerateTable(2, UITable.Direction.Down, 20 , 20 , false, true, false);

				GameObject button_ForceChartboost = section_networks_table.GenerateButton("Chartboost", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_ForceChartboost).onClick += ForceChartboostAdsToShow;

				GameObject button_ForceApplovin = section_networks_table.GenerateButton("Apploving", button_lightYellow, 0, 80, 0, 0);
				UIEventListener.Get(button_ForceApplovin).onClick += ForceApplovinAdsToShow;
		}

		// The player labels exist only now, so they are filled here rather than in Awake.
		UpdatePlayerStats();
	}

	/// <summary>
	/// The camera is toggled first, so both SetActive calls read the level selector's state before
	/// either change. The camera and selector therefore end in the same state: both shown if the
	/// selector was hidden, both hidden if it was shown.
	/// </summary>
	public void ShowLevelSelector(GameObject sender)
	{
		NGUITools.SetActive(levelCamera.gameObject, !levelSelector.gameObject.activeInHierarchy);
		NGUITools.SetActive(levelSelector.gameObject, !levelSelector.gameObject.activeInHierarchy);
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		
	}
	
	/// <summary>
	/// Toggles only the language selector and hides the debug tweak panel; the level camera is left
	/// alone.
	/// </summary>
	private void ShowLanguageSelector(GameObject sender)
	{
		NGUITools.SetActive(languageSelector.gameObject, !languageSelector.gameObject.activeInHierarchy);
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
	}

	private void onDestroyThisPanel(GameObject sender)
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	private void OnResetPlayerButtonClicked(GameObject sender)
	{
		// All PlayerPrefs are wiped first. The fields below are then rebuilt from Economy's
		// initial values, and SaveState writes them back, so storage ends up holding only the
		// fresh player.
		PlayerPrefs.DeleteAll();
		App.Player.level = 1;
		Economy.setLevel(1);
		App.Player.experience = 0;
		// Credits are changed through AddCredits by the difference to the initial amount. With
		// 5000 credits and an initial 1000 it adds -4000, leaving 1000.
		App.Player.AddCredits(-App.Player.credits + Economy.initialCredits);
		App.Player.Properties.keys = Economy.initialKeys;
		App.Player.Properties.coins = Economy.initialCoins;
		App.Player.last_daily_credits = System.DateTime.UtcNow.AddSeconds(-24*60*60);  //GIVE a FREE COLLECT
		App.Player.no_ads = 1;
		App.Player.Properties.hadEgg = 0;
		App.Player.Properties.FirstAdBonus = true;
		App.Player.Properties.profile_name = "Player";
		App.Player.Properties.profile_avatar_id = 0;
		App.Player.TotalPurchase = 0;
		App.Player.isNew = true;
		// This PlayerPrefs key is set to 0 after the wipe, before the state is saved.
		PlayerPrefs.SetInt("GLOWDAUB",0);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		
		// The server data flush is requested only when AllowedDevices.CompanyDevice returns true.
		if(AllowedDevices.CompanyDevice())
			ServerHandler.Instance.RequestDataFlush(false);
		//afterwards... the app must restart so that player state is coherently recreated.

		// re-sort windows
		SendMessage("ResetWindowPosition");

		StartCoroutine( ExitApp() );
	}
	
	private void doExitApp(GameObject sender)
	{
		StartCoroutine( ExitApp() );
	}

	/// <summary>
	/// Shows the countdown window, counts from 3 to 0 with three one-second waits, then calls
	/// Application.Quit. WaitForSeconds uses scaled time, so at Time.timeScale 0.25 the countdown
	/// takes 12 real seconds and at 2 it takes 1.5. Application.Quit has no effect in the Editor.
	/// </summary>
	IEnumerator ExitApp()
	{
		NGUITools.SetActive(exitingAppWindow.gameObject, true);
		exitingAppLabel.text = "Exiting App in... 3";
		yield return new WaitForSeconds(1);
		exitingAppLabel.text = "Exiting App in... 2";
		yield return new WaitForSeconds(1);
		exitingAppLabel.text = "Exiting App in... 1";
		yield return new WaitForSeconds(1);
		exitingAppLabel.text = "Exiting App in... 0";
		Application.Quit();
	}

	/// <summary>
	/// Resets VIP by zeroing TotalPurchase, then saves. It posts both the VIP bar and stats
	/// notifications so the bar and the VIP label refresh.
	/// </summary>
	private void OnResetVipLevelButtonClicked(GameObject sender)
	{
		App.Player.TotalPurchase = 0f;
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	/// <summary>
	/// Turns on the QA flag and moves the next-window counter forward by one on each click, then
	/// enables the LimitedTimePackage window through ConnectionlessPopupManager.
	/// </summary>
	private void NextLTOButtonClicked(GameObject sender)
	{
		LimitedTimePackage.QA_HACK_ENABLED = true;
		LimitedTimePackage.QA_HACK_NEXT_WINDOW = LimitedTimePackage.QA_HACK_NEXT_WINDOW + 1;
		ConnectionlessPopupManager.EnableWindow<LimitedTimePackage>(128, true);
	}
	
	/// <summary>
	/// Zeroes TotalPurchase and no_ads and saves. It posts no notification, so labels only change
	/// at the next stats update.
	/// </summary>
	private void ResetPurchasesButtonClicked(GameObject sender)
	{
		App.Player.TotalPurchase = 0f;
		App.Player.no_ads = 0;
		App.Player.SaveState();
	}
	
	/// <summary>
	/// The guard keeps the level at 1 or above, so a click at level 1 does nothing. The labels are
	/// refreshed directly, and the notification is also posted for other observers.
	/// </summary>
	private void OnLevelDownButtonClicked(GameObject sender)
	{
		if(App.Player.level > 1)
		{
			App.Player.level--;
			App.Player.SaveState();
			UpdatePlayerStats();
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		}
	}
	
	/// <summary>
	/// After saving, level up also passes the new level to Economy.setLevel; there is no upper
	/// bound check.
	/// </summary>
	private void OnLevelUpButtonClicked(GameObject sender)
	{
		App.Player.level++;
		App.Player.SaveState();
		Economy.setLevel( App.Player.level );
		UpdatePlayerStats();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	/// <summary>
	/// Adds the negative of the current balance, which leaves credits at 0 through the normal
	/// AddCredits path.
	/// </summary>
	private void ResetCreditsButtonClicked(GameObject sender)
	{
		App.Player.AddCredits(-App.Player.credits);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");		
	}
	
	/// <summary>
	/// A positive balance doubles: 250 adds 250, giving 500. A balance of 0 or less gets 100 added
	/// instead, so 0 becomes 100.
	/// </summary>
	private void DoubleCreditsButtonClicked(GameObject sender)
	{
		if(App.Player.credits> 0)
			App.Player.AddCredits(App.Player.credits);
		else
			App.Player.AddCredits(100);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	/// <summary>
	/// Keys, eggs and their buttons save through Properties.Save instead of App.Player.SaveState.
	/// </summary>
	private void ResetKeysButtonClicked(GameObject sender)
	{
		App.Player.Properties.keys = 0;
		App.Player.Properties.Save();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");		
	}
	
	/// <summary>
	/// Keys double when positive, so 7 becomes 14. Otherwise they are set to 100, not added to.
	/// </summary>
	private void DoubleKeysButtonClicked(GameObject sender)
	{
		if(App.Player.Properties.keys > 0)
			App.Player.Properties.keys *= 2;
		else
			App.Player.Properties.keys = 100;
		App.Player.Properties.Save();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		
	}
	
	
	/// <summary>
	/// Empties the egg list, saves the properties, and posts the stats notification.
	/// </summary>
	private void ResetEggsButtonClicked(GameObject sender)
	{
		App.Player.Properties.Eggs.Clear();
		App.Player.Properties.Save();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	private void AddEggButtonClicked(GameObject sender)
	{
		App.Player.Properties.AddEgg();
		App.Player.Properties.Save();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	public void ShowButtonLevelLoaderDebuggers(GameObject sender)
	{
		Debug.Log("Button Level Loaders no longer exist!");
	}

	private void ForceNotifications(GameObject sender)
	{
		ScheduleNotificationManager.QueueAllNotifications();
	}

	/// <summary>
	/// Forces ads on before asking GameController to trigger incentive ads. It relies on
	/// GameController.Instance existing, which holds because this button is built only inside the
	/// GameController section.
	/// </summary>
	private void TriggerIncentiveAdClicked(GameObject sender)
	{
		AdsWrapper.ForceAdsToShow();
		GameController.Instance.TriggerIncentiveAds();
	}	
	
	// reset scrapbook
	private void ResetScrapbookClicked(GameObject sender)
	{
		// Resets the scrapbook data and saves, then sets the static Scrapbook.hacked flag.
		App.Player.Properties.ResetScrapbook();
		App.Player.SaveState();
		Scrapbook.hacked = true;
	}
	
	/// <summary>
	/// Grants a tenth of the current xpNeeded, computed as a decimal: with xpNeeded 500 it grants
	/// 50. GrantExpCheckForLevelup decides whether that causes a level-up.
	/// </summary>
	private void AddExp(GameObject sender)
	{
		decimal xpToGrant = Economy.xpNeeded  * 0.1m;
		GameController.GrantExpCheckForLevelup(xpToGrant);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	/// <summary>
	/// Codes written by these handlers: pair 0, two pair 1, three of a kind 2, straight 3, flush 4,
	/// full house 5, four of a kind 6, straight flush 7, royal flush 8, four deuces 9, two deuces
	/// 10, wild royal 11.
	/// </summary>
	private void ForcePairClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 0;
	}
	
	private void ForceTwoPairClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 1;
	}
	
	private void ForceThreeOfAKindClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 2;
	}
	
	private void ForceStraightClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 3;
	}
	
	private void ForceFlushClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 4;
	}
	
	private void ForceFullHouseClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 5;
	}
	
	private void ForceFourOfAKindClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 6;
	}
	
	private void ForceStraightFlushClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 7;
	}

	private void ForceRoyalFlushClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 8;
	}

	private void ForceWildRoyalClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 11;
	}

	private void ForceFourDeucesClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 9;
	}

	private void ForceTwoDeucesClicked(GameObject sender)
	{
		GameController.Instance.debugHandType = 10;
	}

	/// <summary>
	/// Writes the checkbox state straight to the engine's free-spin flag.
	/// </summary>
	private void ToggleForceFreeSpinsButtonClicked(bool value)
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFreespin = value;
	}

	/// <summary>
	/// Sets debugForceFixed without rebuilding the fixed results; OnSetToNextSymbol already pushes
	/// them again after every reel button click.
	/// </summary>
	private void ToggleForceLineButtonClicked(bool value)
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFixed = value;
	}

	/// <summary>
	/// Reuses any DebugBackend already in the scene. Otherwise it adds one to this GameObject, then
	/// sets its activate flag.
	/// </summary>
	public void DebugBackend( GameObject sender )
	{
		Debug.Log("Debug Backend (SlotsApp)");
		DebugBackend db = FindObjectOfType(typeof(DebugBackend)) as DebugBackend;
		if (db == null)
			db = gameObject.AddComponent<DebugBackend>();

		if (db != null)
			db.activate = true;
	}

	/// <summary>
	/// Follows the same find-or-create pattern, but a missing AuditTracker is added to a new,
	/// unnamed GameObject instead of this one.
	/// </summary>
	void DebugEvents(GameObject sender)
	{
		Debug.Log("Debug Events");
		AuditTracker audit = FindObjectOfType(typeof(AuditTracker)) as AuditTracker;
		if (audit == null)
		{
			GameObject sc = new GameObject();
			sc.AddComponent<AuditTracker>();
			audit = sc.GetComponent<AuditTracker>();
		}
		
		if (audit != null)
			audit.activate = true;
	}

	
	/// <summary>
	/// Resets daily goals through the QA hook, then clears the window queue and disables the
	/// current window.
	/// </summary>
	private void ResetDailyGoals(GameObject sender)
	{

		// Ta-da! new daily goals are set!
		DailyGoalsManager.Instance.QAHACKResetDailyGoals();
		
		// close window
		OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
	}


	/// <summary>
	/// Logs an error and returns early when App.Player is null, so nothing is saved in that case.
	/// </summary>
	public void ResetBonusCollect( GameObject sender )
	{
		Debug.Log("Reseting bonus collect (last_daily_credits)");
		if (App.Player == null)
		{
			Debug.LogError("App.Player is null");
			return;
		}
		// Moves the last daily collect ten periodic intervals into the past. With a 3600-second
		// interval that is 36,000 seconds, or ten hours ago.
		App.Player.last_daily_credits = System.DateTime.UtcNow.AddSeconds ( -Economy.periodicIntervalSeconds * 10 );
		App.Player.SaveState();
	}

	public void ToggleScratcherIteration( bool scratcherIterationToggle )
	{
		ScratchCardHandler.toggleIter = scratcherIterationToggle;
	}

    /// <summary>
    /// Maps the clicked button to a fixed scale and shows the same value in the label; a sender
    /// matching none of the six fields changes nothing. Time.timeScale also scales WaitForSeconds,
    /// so it changes the ExitApp and RunSamples delays.
    /// </summary>
    private void TimeScaleSliderChange( GameObject sender )
    {
    	if( sender == timePlusQuarter )
    	{
						timeScaleValue.Label.text = ".25";
			            Time.timeScale = .25f;
    	}
    	else if (sender == timePlusHalf)
    	{
						timeScaleValue.Label.text = ".5";
			            Time.timeScale = .5f;
    	}
    	else if (sender == timePluseThreeQuarter)
    	{
						timeScaleValue.Label.text = ".75";
			            Time.timeScale = .75f;
    	}
    	else if (sender == timeOne)
    	{
						timeScaleValue.Label.text = "1";
			            Time.timeScale = 1f;
    	}
    	else if (sender == timePlusOneAndHalf)
    	{
						timeScaleValue.Label.text = "1.5";
			            Time.timeScale = 1.5f;
    	}
    	else if (sender == timePlusTwo)
    	{
						timeScaleValue.Label.text = "2";
			            Time.timeScale = 2f;
    	}
    }

	private void PurchaseNoAds(GameObject sender)
	{
	}
	
	private void ResetMoreGamesClick(GameObject sender)
	{
	    // Logs a warning, then calls ResetLastMoreGames on the player properties.
	    Debug.LogWarning("CS: RESET MORE GAMES");
		App.Player.Properties.ResetLastMoreGames();
	}
	
	/// <summary>
	/// Only shows the VIP HUD; nothing in this class hides it again.
	/// </summary>
	private void ShowVipDebug(GameObject sender)
	{
		NGUITools.SetActive(vipFridayDynamicHUD.gameObject, true);
	}
	
	/*
	 * 	VIP RECOGNITION FRIDAY
	 */	
	private void ShowVIPRecognitionFriday( GameObject sender )
	{
		// FindObjectOfType returns only an active VipRecognitionFriday. If there is none, the
		// click does nothing.
		VipRecognitionFriday vrf = FindObjectOfType<VipRecognitionFriday>();
		if (vrf != null)
		{
			vrf.DebugGameGrantFridayGift();
		}
	}
	
	private void ResetVIPRecognitionFriday( GameObject sender )
	{
		// A static reset that needs no instance in the scene, unlike the award button above.
		VipRecognitionFriday.Reset();
	}

	private void RefreshVipPerk( GameObject sender )
	{
	}

	private void ToggleJackpotWheelButtonClicked(bool value)
	{
	}

	private void ToggleWinDoubleUpButtonClicked(bool value)
	{
		// Writes the checkbox state to the same static cheat flag that generate read for the
		// checkbox's starting value.
		SlotsLiteGame.DubZilch.cheat = value;
	}

	private void OnToggleFPS(GameObject sender)
	{
		// Toggles based on activeInHierarchy. If a parent of the panel is inactive, that reads
		// false, so every click tries to activate the panel.
		NGUITools.SetActive(debugFPSPanel.gameObject, !debugFPSPanel.gameObject.activeInHierarchy);
	}

	private void OnToggleMemoryUse(GameObject sender)
	{
		NGUITools.SetActive(debugMemoryPanel.gameObject, !debugMemoryPanel.gameObject.activeInHierarchy);
	}

	private void OnClickSwitchToWhiteListedDevice( GameObject sender )
	{
	}

	/// <summary>
	/// Clears and refills the info panel before showing it, so each time it opens it shows newly
	/// refreshed data. A missing Inspector reference only logs an error.
	/// </summary>
	private void OnClickDebugInfoPanel( GameObject sender )
	{
		if (debugInfoPanel)
		{
			debugInfoPanel.Clear();
			debugInfoPanel.DebugInfoPanelInitialRefresh();
			NGUITools.SetActive( debugInfoPanel.gameObject, true );
		}
		else
		{
			Debug.LogError("Couldn't find debugInfoPanel. No cheats for you!");
		}
	}

	/// <summary>
	/// Adds a titled entry wrapped in newlines to the shared tracker HUD and shows it. The Ads and
	/// Purchases handlers below differ only in the entry title.
	/// </summary>
	private void OnClickTrackersInfoPanel(GameObject sender)
	{
		string trackersStatus = string.Empty;

		if (trackersInfoDynamicHUD)
		{
			trackersInfoDynamicHUD.AddInfo("Trackers Status", "\n" + trackersStatus + "\n");
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}
	
	private void OnClickAdNetworksInfoPanel(GameObject sender)
	{
		string adsNetworksStatus = string.Empty;

		if (trackersInfoDynamicHUD)
		{
			trackersInfoDynamicHUD.AddInfo("Ad Networks Status", "\n" + adsNetworksStatus + "\n");
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}

	private void OnClickPurchaseBridgeInfoPanel(GameObject sender)
	{
		string purchaseBridgeStatus = string.Empty;

		if (trackersInfoDynamicHUD)
		{
			trackersInfoDynamicHUD.AddInfo("Purchase Bridge Status", "\n" + purchaseBridgeStatus + "\n");
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}

	/// <summary>
	/// Fetches a log string through Unity's Android Java bridge: a static call returns an object,
	/// and its log method is then called. The bridge calls run before the HUD is checked.
	/// </summary>
	private void OnClickGithubInfoPanel(GameObject sender)
	{
		string retval = string.Empty;

		AndroidJavaClass jc = new AndroidJavaClass("com.pririto.helpers.ActivityHelper");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance");

		retval = jo.Call<string>("getGitHubLog");

		if (trackersInfoDynamicHUD)
		{
			// Each newline is doubled so log lines are separated by blank lines in the HUD.
			trackersInfoDynamicHUD.AddInfo("Github Log", "\n" + retval.Replace("\n", "\n\n") + "\n");
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}

	/// <summary>
	/// Only shows the player-info HUD whose rows generate added; a missing HUD logs an error.
	/// </summary>
	private void OnClickRandomHud(GameObject sender)
	{
		if (playerInfoDynamicHUD)
		{
			NGUITools.SetActive( playerInfoDynamicHUD.gameObject, true );
		}
		else
		{
			Debug.LogError("Couldnt find randomHud. Haha, no window info for you!");
		}
	}
		
	/// <summary>
	/// Shows the queued-windows panel and hides the debug tweak panel. The Slots Engine and Last
	/// Hit handlers below follow the same pattern.
	/// </summary>
	private void OnClickDebugQueuedWindows( GameObject sender )
	{
		if (debugQueuedWindowsPanel)
		{
			NGUITools.SetActive( debugQueuedWindowsPanel.gameObject, true );
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		}
		else
		{
			Debug.LogError("Couldnt find debugQueuedWindowsPanel. Haha, no window info for you!");
		}
	}

	private void OnClickDebugSlotsEngine( GameObject sender )
	{
		if (debugSlotsEngine)
		{
			NGUITools.SetActive( debugSlotsEngine.gameObject, true );
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		}
		else
		{
			Debug.LogError("Couldnt find debugQueuedWindowsPanel. Haha, no window info for you!");
		}
	}


	private void OnClickDebugLastHit( GameObject sender )
	{
		if (debugLastHit)
		{
			NGUITools.SetActive( debugLastHit.gameObject, true );
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		}
		else
		{
			Debug.LogError("Couldnt find debugLastHit. Haha, no window info for you!");
		}
	}

	private void OnResetSamplingClick( GameObject sender )
	{
		// Calls ResetSampling on the current machine. The sampling buttons never call it, so
		// clearing is a separate step.
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.ResetSampling();
	}
	
	/// <summary>
	/// Hides the panel, then picks the spin count from the sender's GameObject name. The checks run
	/// in order and the last match wins. A name with none of the tokens keeps the default 1000, and
	/// a name containing "1M" runs 1,000,000.
	/// </summary>
	private void OnSamplerButtonClick( GameObject sender )
	{
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel (false);

		int spinsToRun = 1000;
		
		if (sender.name.Contains("1k"))
			spinsToRun = 1000;
		
		if (sender.name.Contains("10k"))
			spinsToRun = 10000;
		
		if (sender.name.Contains("100k"))
			spinsToRun = 100000;
		
		if (sender.name.Contains("1M"))
			spinsToRun = 1000000;

		// CancelInvoke stops pending Invoke calls on this component but not coroutines, so an
		// earlier RunSamples that is still waiting is not cancelled.
		CancelInvoke();
		StartCoroutine( RunSamples( spinsToRun ) );
	}
	
	private void OnIncrementBet( GameObject sender )
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.IncrementBet();
	}
	
	private void OnDecrementBet( GameObject sender )
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.DecrementBet();
	}
	
	private IEnumerator RunSamples( int samplesToRun )
	{
		// Waits 0.2 seconds of scaled time, so at least one frame passes between hiding the panel
		// and calling SampleSpins with the requested count.
		yield return new WaitForSeconds(0.2f);
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.SampleSpins( samplesToRun );
		yield break;
	}

	// Force Vip Level Up
	private void AddVipLevel( GameObject sender)
	{
		// if current level if some how higher than the max, DON'T
		if (VipHandler.Instance.GetVIPLevel() >= VipHandler.Instance.GetMaxVIPLevel())
			return;
		
		// Adds the points GetTotalPointsToEarnThisLevel reports to VipPonts. The guard above
		// returns once the level reaches GetMaxVIPLevel, so a click at the maximum does nothing.
		App.Player.VipPonts += VipHandler.Instance.GetTotalPointsToEarnThisLevel();;
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	// Force Vip Level Down
	private void DeductVipLevel( GameObject sender)
	{
		// if current level is 1, DON'T
		if (VipHandler.Instance.GetVIPLevel() <= 1)
			return;

		// Sets VipPonts rather than subtracting from it, using the required points at index level
		// minus 2. At VIP level 5 it reads index 3, and at level 2 it reads index 0; the level-1
		// guard keeps the index from going negative.
		App.Player.VipPonts = VipHandler.Instance.GetRequiredPointsByIndex(VipHandler.Instance.GetVIPLevel() - 2);
		App.Player.SaveState();
        NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}

	private void ForceAdsToShow( GameObject sender)
	{
		AdsWrapper.ForceAdsToShow();
	}

	private void ForceVideoAdsToShow( GameObject sender)
	{
		AdsWrapper.ForceVideoAdsToShow();
	}

	private void ForceChartboostAdsToShow( GameObject sender)
	{
		AdsWrapper.ForceChartboostOnly();
	}

	private void ForceApplovinAdsToShow( GameObject sender)
	{
		AdsWrapper.ForceApplovinOnly();
	}

	private void OnResetDays( GameObject sender)
	{
	      	// Passes the clicked button to DateTimeCheat.ResetDays, then refreshes the date label.
	      	// DateTimeCheat must be on this same GameObject for GetComponent to find it.
	      	GetComponent<DateTimeCheat>().ResetDays(sender);		
      		currentDate.Label.text = DateTimeCheat.GetSimulatedDate();
      		
	}
	
		
	private void AddDays( GameObject sender)
	{	
		// Matches the sender by reference. The ±21, ±14 and ±1 buttons call DateTimeCheat.AddDays
		// with one argument, and the Quiet pair passes false as the second. An unmatched sender
		// changes no date, but the label is still refreshed.
		if(sender==plus21days)
	      	GetComponent<DateTimeCheat>().AddDays(21);		
		else if(sender == minus21days)
	      	GetComponent<DateTimeCheat>().AddDays(-21);		
		else if(sender == plus14days)
	      	GetComponent<DateTimeCheat>().AddDays(14);		
		else if(sender == minus14days)
	      	GetComponent<DateTimeCheat>().AddDays(-14);		
		else if(sender == plus1days)
	      	GetComponent<DateTimeCheat>().AddDays(1);		
	    else if( sender == minus1days)
	      	GetComponent<DateTimeCheat>().AddDays(-1);
		else if(sender==plus1daysQuiet)
			GetComponent<DateTimeCheat>().AddDays(1, false); // No popup for this one.
		else if(sender == minus1daysQuiet)
			GetComponent<DateTimeCheat>().AddDays(-1, false);
	      	
      	
      		
      		currentDate.Label.text = DateTimeCheat.GetSimulatedDate();
      	
 	}
 	     
	void SetFixedResults() 
	{
		// Builds one symbol per reel from the reel buttons' label text and gives the array to the
		// engine as debugFixedResults. It indexes reelButtons by reel, so the reel count must not
		// exceed the number of buttons generate made.
		string[] cheatSymbols = new string[MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.numberOfReels];
		for(int i =0 ; i<cheatSymbols.Length ; i++)
		{
			cheatSymbols[i] = GetButtonLabel(reelButtons[i]).text;
		}
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugFixedResults = cheatSymbols;
	}

	UILabel GetButtonLabel(GameObject button)
	{
		// Returns the first UILabel under the button, inactive children included. A button with no
		// label throws IndexOutOfRangeException here.
		Component[] buttonLabels = button.GetComponentsInChildren(typeof(UILabel), true);
		return (UILabel)buttonLabels[0];
	}
	
	/// <summary>
	/// Sets the force-fixed flag and immediately pushes the current reel labels as the fixed
	/// results.
	/// </summary>
	private void OnCheatEnabledCheckboxClicked(bool value)
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFixed = value;
		SetFixedResults();
	}
	
	/// <summary>
	/// This handler and the next two each copy a checkbox state into the matching SlotsEngine debug
	/// flag.
	/// </summary>
	private void OnForceFreespinClicked(bool value)
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFreespin = value;
	}

	private void OnForceMinigameClicked(bool value)
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceMinigame = value;
	}

	private void OnForceScatterClicked(bool value)
	{
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceScatter = value;
	}

	/// <summary>
	/// Writes to PlayerScore's forceFastExp instead of the slots engine.
	/// </summary>
	private void OnEarnFastExperienceClicked(bool value)
	{
		PlayerScore.Instance.forceFastExp = value;
	}
	
	private void OnSetToNextSymbol(GameObject sender)
	{
		// Sorts the engine's own allSymbols list in place, so its order stays changed after this
		// call.
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.allSymbols.Sort();		
		string[] symbolsArray = MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.allSymbols.ToArray();
		
		// Moves the button to the symbol after its current label, wrapping at the end: with
		// symbols A, B, C, a label of C becomes A. A label not in the list gives IndexOf -1, which
		// lands on index 0. The list must not be empty, because the modulo divides by its length.
		int currentIndex = System.Array.IndexOf(symbolsArray, GetButtonLabel(sender).text);
		currentIndex = (currentIndex +1) % symbolsArray.Length;
		
		GetButtonLabel(sender).text = symbolsArray[currentIndex];
		
		// After each change, every reel label is pushed to the engine again so the fixed results
		// match the buttons.
		SetFixedResults();
	}
}
