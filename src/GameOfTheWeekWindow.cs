/*
 * Offer window for the promoted game. init fills the name and reward labels and loads the icon,
 * either downloaded into a cache file or read from that local file. The global
 * installGameOfTheWeek event opens the promoted app through the plugin with a utm_source tag, and
 * the listener added in Awake is removed in OnDestroy.
 */
using Com.EpixCode.Util.Events;
using pririto.plugins;
using pririto.net;
using UnityEngine;

public class GameOfTheWeekWindow : MonoBehaviour
{
	[SerializeField] private UILabel  gameNameLabel;
	[SerializeField] private UILabel  rewardLabel;
	[SerializeField] private UITexture assetIconTexture;
	
	private string     assetName;
	private string     gamePackage;
	private bool       imageLoaded=false;
	private int        ghostNumber=0;
	
	public void Awake()
	{
		this.AddGlobalEventListener("installGameOfTheWeek", OnInstallButton, 1);
		
	}

	public void init(string gameName, string assetName, string gamePackage, decimal reward)
	{
		this.assetName = assetName;
		this.gamePackage = gamePackage;
		gameNameLabel.text = gameName;
		rewardLabel.text = reward.ToString(Game.intFormat) + " " + Localization.Localize(App.StoreConfig.CurrencyTheme.MainCurrencyPrettyName);

		LoadAsset();
	}

	private void OnInstallButton(IEventObject obj)
	{
		Debug.Log("GameOfTheWeekWindow : installGameOfTheWeek");
		if(gamePackage != null)
		{
			InstalledAppsPlugin.OpenApp(gamePackage, "utm_source=gameoftheweek");
		}
	}
	
	private void LoadAsset()
	{
		string iconUrl = "http://cdn.gamestudio.example/network_games/"+assetName ;
		// The cache file name is the fixed prefix plus assetName, so the same asset always maps to
		// the same file.
		string fileName= "networkgameicon"+assetName;
		
		if(!ImageRequest.ImageInLocal(fileName))
		{
			ImageRequest req  = new ImageRequest(iconUrl, fileName, OnImageLoaded, false, false, true );
		}else{//load from memory.
		
			if(assetName==null)
			{
				return;
			}
			
			// imageLoaded keeps a repeated call from reloading the cached image; it is set even
			// when loading returns null.
			if(!imageLoaded)
			{
				Debug.Log("Loading local "+fileName);
				OnImageLoaded(ImageRequest.LoadLocally(iconUrl, fileName ));
			}
		}
	}
	
	void OnImageLoaded(Texture2D t)
	{
		imageLoaded=true;
		
		if(t == null )
		{
			return;
		}
		
		if(assetIconTexture!=null )
		{
			assetIconTexture.mainTexture=t;
			assetIconTexture.enabled=true;
		}
		else
		{
			// A callback arriving when assetIconTexture is null is counted and logged rather than
			// applied.
			ghostNumber++;
			Debug.LogError("Detected zombie ghost object "+ghostNumber+" time(s), this is OK but potential fix in VPoker as of 09 Mar 2015. Ask Alex/Sam.");
		}
	}
	
	void OnDestroy()
	{
		this.RemoveGlobalEventListener("installGameOfTheWeek", OnInstallButton);
	}
}
