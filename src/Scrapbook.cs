/*
 * A singleton scrapbook screen. On enable it resolves the player's current scrapbook id, loads
 * that id's image from the local cache, shows only the pieces the player owns, and fills the
 * countdown, credit and key labels. setupScrapbook is the loader, and CleanUp forces it to run
 * again; OnEnable and the periodic countdown refresh both call CleanUp when the current id
 * changes. The initialized and settingUp flags gate the first load, and the static hacked flag
 * forces a reload on every enable. An empty id or a missing cached image shows the connection
 * error popup instead.
 */
using UnityEngine;
using System.Collections.Generic;
using pririto.net;

	public class Scrapbook : MonoSingleton<Scrapbook> {

		public const string ASSET_PATH = "scrapbooks/";
		public const string FILE_EXTENSTION = ".png";
		public const string FILE_VERSION = "0";

		public static bool hacked = false;

		private ImageRequest _imageRequest;
		private bool initialized;
		private bool settingUp;

		public static string URL_ROOT {
			get { return "http://cdn.game-assets.example/vpoker/"; }
		}
		public GameObject keysGroup;
		public UILabel keysLabel;
		public GameObject creditsGroup;
		public UILabel creditsLabel;
		public UILabel daysLabel;
		public UILabel timestampLabel;
		public UILabel bgAmountLabel;

		public UILabel completedScrapbookLabel;
		public CompletedScrapbooks viewCompletedWindow;
		public GameObject viewCompletedButton;
		public GameObject hideViewCompletedCredits;
	    public GameObject hideViewCompletedKeys;
		public GameObject showViewCompletedCredits;
		public GameObject showViewCompletedKeys;
		
		public List<Chest> chests;

		public GameObject scrapbookPanel;

		/// <summary>
		/// The countdown labels refresh once every 30 frames while the connection is reachable.
		/// </summary>
		int frameSkipper = 30;
		int currentFrame = 1;
		int completionValue;
		
		/// <summary>
		/// Slots 0 to 7 hold pieces 1 to 8, so piece number i lives at scraps[i - 1].
		/// </summary>
		public Scrap[] scraps = new Scrap[8];
		public Scrap[] chestScraps = new Scrap[3];

		string current = string.Empty;

		void Awake(){
			NotificationCenter.DefaultCenter.AddObserver(this, "UpdatePlayerStats");
			NotificationCenter.DefaultCenter.AddObserver(this, "DoEnableButtonCheck");
		}

		void OnEnable ()
		{
			// Setup runs on the first enable, and again only when hacked is set or a failed image
			// check has cleared both flags.
			if ((hacked) || (!settingUp && !initialized))
			{
				settingUp = true;
				setupScrapbook ();
			}
			// When hacked is set, this runs setup a second time within the same enable.
			if ((hacked) || current != App.Player.Properties.GetCurrentScrapbook())
			{
				CleanUp();
			}
			// The popup is shown but execution continues, so the layout and labels below are still
			// updated.
			if (current == null || current == string.Empty)
			{
				NGUITools.SetActive(gameObject, false);
				ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup("Empty Data!", Localization.Localize("connection_failed_description"));
			} 
			if (viewCompletedWindow.getCompletedScrapbooks() < 1)
			{
				noViewCompleted();
			}
			else
			{
				withViewCompleted();
				viewCompletedButton.SetActive(true);
			}

			// The completion value shown in both labels is fixed at 1000.
			completionValue = 1000;
			bgAmountLabel.text = completionValue.ToString();
			completedScrapbookLabel.text = completionValue.ToString();
			UpdatePlayerStats();
		}

		void UpdatePlayerStats() 
		{
			creditsLabel.text = App.Player.credits.ToString(Game.intFormat);
			keysLabel.text = App.Player.Properties.keys.ToString(Game.intFormat);
		}

		public void restoreChests() 
		{
			for (int i = 0; i < chests.Count; i ++)
			{
				chests[i].restoreChest();
			}
		}

		public void CancelChestInvoke()
		{
			CancelInvoke();
		}

		void noViewCompleted()
		{
			Vector3 keys = hideViewCompletedKeys.transform.position;
			Vector3 credits = hideViewCompletedCredits.transform.position;
			keysGroup.transform.position = keys;
			creditsGroup.transform.position = credits;
			viewCompletedButton.SetActive(false);
		}

		void withViewCompleted()
		{
			Vector3 keys = showViewCompletedKeys.transform.position;
			Vector3 credits = showViewCompletedCredits.transform.position;
			keysGroup.transform.position = keys;
			creditsGroup.transform.position = credits;
			viewCompletedButton.SetActive(true);
		}

		void Update () {

			// While offline, the error popup is requested every frame and the countdown stops
			// refreshing.
			if (!App.ApiRequester.Reachable() || Application.internetReachability == NetworkReachability.NotReachable)
			    {
				ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup(Localization.Localize("connection_failed"), Localization.Localize("connection_failed_description"));
			    }
				else {
					currentFrame++;
					// Counting from 1, this first reaches 30 after 29 frames, then resets to 0, so
					// later refreshes come every 30 frames.
					if (currentFrame % frameSkipper == 0) {
						renderCountdownLabels();
						currentFrame = 0;
					}

				}
		}

		private void init(Texture2D texture) {

			// Piece numbers start at 1 to match Scrap's UV table, and each chest piece gets an
			// index from RandomSet.singleInRange(1, 8).
			for (int i = 1; i <= scraps.Length; ++i) {

				scraps[i - 1].init(texture, i, this);

			}

			for (int i = 1; i <= chestScraps.Length; ++i) {

				int index = RandomSet.singleInRange(1,8);

				chestScraps[i - 1].init(texture, index, this);

			}

		}

		void renderCountdownLabels () 
		{
			// If the id changed, this reloads instead of drawing. setupScrapbook sets current
			// before calling here, so this branch does not recurse.
			if (current != App.Player.Properties.GetCurrentScrapbook())
			{
				CleanUp();
				return;
			}
			if (current == null || current == string.Empty)
			{
				ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup("Empty Data!", Localization.Localize("connection_failed_description"));
				return;
			}
			System.TimeSpan time = App.Player.Properties.GetRemainingTimeForScrapbook();
			
			// For example, 2 days 5:07:09 remaining shows 2 and 5:07:09; minutes and seconds are
			// zero-padded, hours are not.
			daysLabel.text = Mathf.FloorToInt((float)time.TotalDays).ToString();
			
			string hs = time.Hours.ToString();
			string ms = time.Minutes.ToString();
			ms = (time.Minutes < 10) ?  "0" + ms : ms;
			string ss = time.Seconds.ToString();
			ss = (time.Seconds < 10) ?  "0" + ss : ss;
			
			timestampLabel.text = hs + ":" + ms + ":" + ss;

			if (viewCompletedWindow.getCompletedScrapbooks() < 1)
			{
				noViewCompleted();
			}
			else
			{
				withViewCompleted();
				viewCompletedButton.SetActive(true);
			}

		}

		void CleanUp()
		{
			initialized = false;	
			// settingUp is raised before setup so OnEnable does not start a second load in the
			// meantime.
			settingUp = true;
			
			setupScrapbook();
		}

		void setupScrapbook () 
		{
			Player p = App.Player;
			
			current = App.Player.Properties.GetCurrentScrapbook();
			var scrapbook = current;

			if (current == null || current == string.Empty)
			{
				ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup("Empty Data!", Localization.Localize("connection_failed_description"));
				return;
			}
			
			renderCountdownLabels();
			
			// For example, an id abc fetches ASSET_PATH abc.png under URL_ROOT and is cached
			// locally as abcv0.png.
			string url = URL_ROOT + ASSET_PATH + scrapbook + FILE_EXTENSTION;
			string filename = scrapbook + "v" + FILE_VERSION + ".png";
			
			// onImageLoaded is passed as the request's callback, and it calls init with the
			// texture it receives.
			_imageRequest = new ImageRequest(url, filename, onImageLoaded);

			// Without a cached image, the whole parent panel is closed and both flags are cleared,
			// so the next enable tries again.
			if (!ImageRequest.ImageInLocal(filename)) {
				
				ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup(Localization.Localize("connection_failed"), Localization.Localize("connection_failed_description"));
				initialized = false;
				settingUp = false;
				NGUITools.SetActive (gameObject.transform.parent.gameObject, false);
				return;
			}

			var array = App.Player.Properties.GetPlayerScrapsForScrapbook(current);
			for (int i = 0; i < scraps.Length; i++)
			{
				// A piece is active only if the saved list holds its 1-based number, and every
				// piece starts fully transparent.
				var bl = array != null && array.Contains(i + 1);
				scraps[i].gameObject.SetActive(bl);
				scraps[i].texture.alpha = 0f;
			}
			
			// The request's imageTexture is used immediately, once the cache check has passed.
			init(_imageRequest.imageTexture);
			
			initialized = true;
			settingUp = false;
		}

		public void onImageLoaded (Texture2D textura) {
			if (textura != null)Debug.Log("textura no nula");
			init(textura);
		}
		

		public void scrapPicked (Scrap scrap) {

			// This reveals the board piece with the same index as the picked scrap, which may be a
			// chest piece.
			scraps[scrap.scrapIndex - 1].gameObject.SetActive(true);
			scraps[scrap.scrapIndex - 1].show(true);
		}

		/// <summary>
		/// This notification handler moves the credit and key groups depending on whether a
		/// completed scrapbook is found.
		/// </summary>
		void DoEnableButtonCheck(){

			if (current == null || current == string.Empty)
			{
				ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup("Empty Data!", Localization.Localize("connection_failed_description"));
				return;
			}
			if (!viewCompletedWindow.checkForCompletedScrapBook())
			{
				noViewCompleted();
			}
			else
			{
				withViewCompleted();
				viewCompletedButton.SetActive(true);
			}
		}
	}
