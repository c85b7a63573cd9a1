using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;
using pririto.plugins;
using pririto.storage;

/// <summary>
/// The app's start. On Awake it opens the storage, loads or creates the player, creates the
/// game's components and sets up its backend; on Start it starts the game and syncs with the
/// server, whose every answer updates the models and the player and reaches OnServerUpdatedData.
/// </summary>
public abstract class App : MonoBehaviour
{
	public static GameObject objectContainer;
	public static bool initialServerCallDone;

	private static Player player;
	private static StorageManager storage;
	private static AppConfig config;
	private static StoreConfig storeConfig;
	private static List<AppComponent> components = new List<AppComponent>();
	private static Tracker tracker = new Tracker();
	private static ApiRequester apiRequester = new ApiRequester();

	public PathologicalGames.SpawnPool nguiPool;

	public static Player Player
	{
		get { return player; }
	}

	public static StorageManager Storage
	{
		get { return storage; }
	}

	public static PurchasesComponent Purchases
	{
		get { return components.Find(delegate(AppComponent c) { return c is PurchasesComponent; }) as PurchasesComponent; }
	}

	public static Tracker Tracker
	{
		get { return tracker; }
	}

	public static ApiRequester ApiRequester
	{
		get { return apiRequester; }
	}

	public static AppConfig Config
	{
		get
		{
			if (config == null)
			{
				config = new AppConfig();
			}
			return config;
		}
	}

	public static StoreConfig StoreConfig
	{
		get
		{
			if (storeConfig == null)
			{
				storeConfig = new StoreConfig(Config);
			}
			return storeConfig;
		}
	}

	public abstract List<Type> GameComponents { get; }

	public abstract object[] GameComponentArguments { get; }

	public abstract Dictionary<string, Type> DataPaths { get; }

	public virtual bool LogServer
	{
		get { return false; }
	}

	public virtual void initCustomBackend()
	{
	}

	public virtual void startApp()
	{
	}

	public virtual void OnServerUpdatedData()
	{
	}

	void Awake()
	{
		objectContainer = gameObject;
		initialServerCallDone = false;

		storage = new StorageManager(DataPaths);
		player = Player.Load();
		if (player.isNew)
		{
			storage.PostPlayerCreation(player);
		}
		Economy.setLevel(player.level);

		components = new List<AppComponent>();
		foreach (Type type in GameComponents)
		{
			components.Add((AppComponent)Activator.CreateInstance(type, GameComponentArguments));
		}

		UIButtonLogManager.Init(tracker);
		PropertyLogManager.Init(tracker);
		initCustomBackend();
	}

	void Start()
	{
		startApp();
		ServerHandler.Instance.Connect(player.Encode, OnServerAnswer);
		StartCoroutine(SyncWithServer());
	}

	/// <summary>
	/// Asks the server for data now and then every serverSyncSeconds of the config.
	/// </summary>
	IEnumerator SyncWithServer()
	{
		float interval = float.Parse(Config.Key("serverSyncSeconds"), CultureInfo.InvariantCulture);
		while (true)
		{
			ServerHandler.Instance.RequestDataFlush(true);
			yield return new WaitForSeconds(interval);
		}
	}

	/// <summary>
	/// Going to the background saves the player; coming back syncs with the server.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			player.SaveState();
		}
		else
		{
			ServerHandler.Instance.RequestDataFlush(true);
		}
	}

	void OnApplicationQuit()
	{
		player.SaveState();
	}

	void OnServerAnswer(IDictionary answer)
	{
		if (LogServer)
		{
			Debug.Log("Server answered: " + Json.Serialize(answer));
		}
		storage.UpdateFromServer(answer);
		IDictionary playerData = answer["player"] as IDictionary;
		if (playerData != null)
		{
			player.UpdateFromServer(playerData);
		}
		OnServerUpdatedData();
		KnobUIManager.OnDataReady();
		NewsFlash.OnDataReady();
	}

	public static void InitialUpdateComponents()
	{
		foreach (AppComponent component in components)
		{
			component.InitialUpdate();
		}
	}

	public static void UpdateComponents()
	{
		foreach (AppComponent component in components)
		{
			component.UpdateData();
		}
	}
}
