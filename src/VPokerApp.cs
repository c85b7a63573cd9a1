/*
 * Main application object for the video poker builds, built on App. The serialized game field
 * selects which components and data paths are used. initCustomBackend creates the data handler
 * that Data exposes, and startApp localizes the UI, posts the data-ready event and creates the
 * NGUI pool. Each server update posts the ready and updated events, clears local notifications and
 * caches the current scrapbook image. OnServerUpdatedData uses App.initialServerCallDone to tell
 * the first server response apart from later ones.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pririto.storage;
using pririto.vpoker;
using pririto.plugins;



public class VPokerApp : App 
{
	// * CONSTANTS
	public const float WHALE_AMOUNT = 90.0f;
    public enum BuildEnvironment
    {
        // Uses Stage API when applicable
        Staging,

        // Uses Production API when applicable
        Production
    };
	
	public enum GameNames
	{
		VideoPoker,
		VideoPokerBlue
	};
	 
	
	public const string GAME_OBJECT_NAME = "AppMain";
	
	public const string EVENT_DATA_READY = "OnDataReady";
	public const string EVENT_DATA_UPDATED = "OnDataServerUpdate";
	
	public const string SCRAPBOOKS = "scrapbooks";
	public const string SPECIALS = "specials";
	
	private static VPokerApp mInstance;

    [SerializeField]
    private GameObject AdsPrompt;

    [SerializeField]
    private GameObject RemoveAdsUpsell;

    private static bool initialServerCall = false;
    private static bool appStarted;

    public GameNames game;

	// * VARIABLES
	static VPokerDataHandler vpokerDataHandler = null;
	
	private static string NATIVE_CALLBACKS = "NativeCallbacks";

    public static string SUPPORT_EMAIL = "@vendor.example";

    /// <summary>
    /// On first access this finds a VPokerApp in the scene and caches it. It returns null when the
    /// scene has none.
    /// </summary>
    public static VPokerApp Instance 
	{
		get
		{
			if( mInstance == null )
			{
				mInstance = FindObjectOfType( typeof ( VPokerApp ) ) as VPokerApp;
			}
			
			return mInstance;
		}
	}

    /// <summary>
    /// Reads game from the VPokerApp component on App.objectContainer, not from Instance, so that
    /// container must hold the component.
    /// </summary>
    public static GameNames getGame()
    {
        return App.objectContainer.GetComponent<VPokerApp>().game;
    }

	public override List<System.Type> GameComponents 
	{
		get { 

            // VideoPoker gets its own tracking, leaderboard, Google Play and deeplink components.
            // Any other game gets the generic TrackingComponent and an app rater. A new list is
            // built on every access.
            if (getGame() == GameNames.VideoPoker)
            {
                return new List<System.Type>() 
                {
                    typeof(VPokerTrackingComponent),
                    typeof(PurchasesComponent),
                    typeof(AdsComponent),
                    typeof(UpdatePromptComponent),
                    typeof(FacebookComponent),
                    typeof(LocalNotificationsComponent),
                    typeof(NativeLeaderboardsComponent),
                    typeof(GooglePlayServicesComponent),
                    typeof(ViralComponent),
                    typeof(DeeplinkComponent)
                };
            }
            else 
            {
                return new List<System.Type>() 
                {
                    typeof(PurchasesComponent),
                    typeof(AdsComponent),
                    typeof(TrackingComponent),
                    typeof(VPokerAppRaterComponent),
                    typeof(FacebookComponent),
                    typeof(LocalNotificationsComponent),
                    typeof(ViralComponent),
                };
            }
		}
	}

	public override object[] GameComponentArguments 
	{
		// Passes the display game name and the native callbacks object name along with the
		// components.
		get {return new object[] { GameName, NATIVE_CALLBACKS}; }
	}

	public override Dictionary<string, Type> DataPaths 
    {
        get 
        {
            // Only VideoPoker maps the scrapbooks key to ScrapbooksModel. Every other game gets an
            // empty map.
            if (getGame() == GameNames.VideoPoker)
            {
                Dictionary<string, Type> paths = new Dictionary<string, Type>();
                paths.Add(SCRAPBOOKS, typeof(ScrapbooksModel));
                return paths;
            }
            else
            {
                return new Dictionary<string, Type>();
            }
		}
	}

	public override bool LogServer 
	{
		get {return true; }
	}

	public static string GameName
	{
        get
        {
            GameNames game = App.objectContainer.GetComponent<VPokerApp>().game;
            return GetGameName(game);
        }
    }
	
	public static VPokerDataHandler Data
	{
		get { return vpokerDataHandler; }
	}
	
	public override void initCustomBackend ()
	{
		// Wraps App's Storage, so Data stays null until this runs.
		vpokerDataHandler = new VPokerDataHandler(Storage);
		
		LoadingDialogPlugin.hide();
		
		// Reading Instance creates the Monolith singleton from Resources if it is missing. A null
		// result is logged as a client error.
		if(MonoSingletonInstantiateFromResources<Monolith>.Instance == null)
		{
			D.LogClientError ("Error with monolith");
		}

        Debug.Log(Application.persistentDataPath);
	}
	
	public override void startApp ()
	{
        Debug.Log(game + " App. Application started. " + GameName);
		
		onI18n();
		
		// Posted with this as the sender, before the pool exists.
		NotificationCenter.DefaultCenter.PostNotification(this, EVENT_DATA_READY);

        // The pool is created on every call, because the appStarted check only comes afterwards.
        nguiPool = PathologicalGames.PoolManager.Pools.Create("DefaultNGUI");
        nguiPool.dontReparent = true;

        if (appStarted) return;

        appStarted = true;
	}

    public override void OnServerUpdatedData()
    {
        UpdateData();

        // UpdateData runs before either branch. Later responses only refresh the components.
        if (App.initialServerCallDone)
        {
            // Do every time the server is called
            App.UpdateComponents();
        }
        else
        {
            // The flag is set before the initial component update, so any response that follows
            // takes the other branch.
            App.initialServerCallDone = true;

            App.InitialUpdateComponents();

            InitialUpdateData();
        }
    }

    static void InitialUpdateData()
    {
    }

	static void UpdateData()
	{
        // On each data update, clear all local notifications and then queue new ones
        LocalNotificationsPlugin.Clear();

		// Both events go out with a null sender on every server update, not only the first.
		NotificationCenter.DefaultCenter.PostNotification(null, EVENT_DATA_READY);
		NotificationCenter.DefaultCenter.PostNotification(null, EVENT_DATA_UPDATED);

        if (App.objectContainer.GetComponent<VPokerApp>().game == GameNames.VideoPoker)
        {
            // For scrapbook "s1", the local file is "s1v0.png" and the remote source is URL_ROOT
            // plus "scrapbooks/s1.png".
            string scrapbook = App.Player.Properties.GetCurrentScrapbook();
            if (scrapbook != null)
            {
                // Only want to cache the front image of the scrapbook.
                string localBackSidePath = scrapbook + "v0.png";
                bool isInLocal = pririto.net.ImageRequest.ImageInLocal(localBackSidePath);
                if (!isInLocal)
                {
                    string remoteBackSidePath = Scrapbook.URL_ROOT + "scrapbooks/" + scrapbook + ".png";
                    // Download scrapbook right away
                    // We create this request so the file is saved even if the window is not loaded
                    new pririto.net.ImageRequest(remoteBackSidePath, localBackSidePath, null, true, false, true);
                }
            }
        }
	}
	
	public void onI18n()
	{
		// If the scene has no SetLangugeFromOS, localization is skipped and a log line is written.
		SetLangugeFromOS setLanguage = FindObjectOfType( typeof ( SetLangugeFromOS ) ) as SetLangugeFromOS;

        if (setLanguage == null)
        {
            UnityEngine.Debug.Log("Did not find i18n, not localizing");
            return;
        }
		
		setLanguage.SetupLanguage();
	}
	
	public static void OpenDeviceMarket()
	{
		// The store URL comes from the config key "marketUrl".
		string url = App.Config.Key("marketUrl");
		Application.OpenURL(url);
	}

    public void onQuitApp()
    {
        // Quitting and closing the ads prompt both show an interstitial in the EXTERNAL_FEATURE
        // context.
        AdsWrapper.ShowInterstitial(InterstitialContext.EXTERNAL_FEATURE);
    }

    public void AdPromptClosed()
    {
        AdsWrapper.ShowInterstitial(InterstitialContext.EXTERNAL_FEATURE);
    }

    /**
     * Return a name of the game
     */
    static string GetGameName(GameNames gameName)
    {
        // VideoPokerBlue and any unlisted value fall through to the same default name.
        switch (gameName)
        {
            case GameNames.VideoPoker:
                return "Video Poker";
            case GameNames.VideoPokerBlue:
            default:
                return "Video Poker - Jacks or Better";
        }
    }
}
