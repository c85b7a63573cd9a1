/*
 * Each time the popup is enabled, decides whether to run the app-rating flow or the invite-friends
 * flow, then drives their windows from button callbacks. Eligibility is persisted in PlayerPrefs:
 * done flags, last-prompt times, cancel counts and the player level at which something was last
 * shown. Rating is checked first. Inviting is considered only when rating is not eligible, and it
 * also needs a level gap since the last shown prompt. Cancelling bumps the counter of whichever
 * flow CurrentFlow recorded when its prompt was shown.
 */
using UnityEngine;
using System;
using pririto.plugins;

public class RatingsFlow : MonoBehaviour {
	/// <summary>
	/// Used both as the cooldown in days between prompts and as the number of cancels after which a
	/// prompt is no longer offered.
	/// </summary>
	public const int DaysBetweenPrompts = 3;
	/// <summary>
	/// Chips granted by the feedback receipt; the amount is shown on the receipt and added when it
	/// is collected.
	/// </summary>
	public const int ThankYouCreditsAmount = 200;
	
	private static RatingsFlow _Instance;
	
	[SerializeField] GameObject WouldYouRecommendWindow;
	[SerializeField] GameObject RecommendWindow;
	[SerializeField] GameObject AreYouEnjoyingWindow;
	[SerializeField] GameObject ImprovementWindow;
	[SerializeField] GameObject ImprovementReceipt;
	[SerializeField] GameObject RateUsPrompt;
	[SerializeField] GameObject PlusOneBackstop;

	[SerializeField] UILabel ReceiptThankYou;
	[SerializeField] UILabel ReceiptAmount;

	/// <summary>
	/// ForceShowRate and ForceShowRecommend bypass every eligibility check of their flow and are
	/// reset once OnEnable shows that flow.
	/// </summary>
	public static bool ForceShowRate = false;
	public static bool ForceShowRecommend = false;
	public static bool ForceShowGoogle = false;
	
	private enum Flow { RATING, INVITE };
	/// <summary>
	/// Set when a prompt is shown, so that cancel knows which counter to bump.
	/// </summary>
	private Flow CurrentFlow;
	
	/// <summary>
	/// Minimum number of player levels between the last shown prompt and the invite prompt.
	/// </summary>
	[SerializeField]int levelsBetweenRateAndRecommend = 2;
	[SerializeField]int levelsBetweenRecommendAndPlusOne = 5;
	
	public static RatingsFlow Instance {
		get {
			if (_Instance == null) {
				_Instance = ConnectionlessPopupManager.GetWindow<RatingsFlow>();
			}
			return _Instance;
		}
	}
	
	public static bool CanShowInviterPrompt {
		get {
			if (ForceShowRecommend) {
				return true;
			}
			
			Debug.LogWarning("CHECKING CONTACTS PLUGIN...");
			// Contacts are checked first, so a device with none never reaches the network checks.
			if (!ContactsPlugin.ContactsExist()) { return false; }
			Debug.LogWarning("... FINISHED CHECKING CONTACTS");
			if (!App.ApiRequester.Reachable()) { return false; }
			if (Application.internetReachability == NetworkReachability.NotReachable) { return false; }
			if (HasInvited) { return false; }
			if (TimesCanceledInviter >= DaysBetweenPrompts) { return false; }
			if (!FeatureLocker.IsFeatureUnlocked("INVITER PROMPT", 6)) { return false; }
			// Example: a prompt last shown at level 8 with a gap of 2 blocks the invite until
			// level 10; with nothing shown yet (-1), level 1 already passes.
			if (App.Player.level < LastLevelShowedSomething + Instance.levelsBetweenRateAndRecommend) { return false; }
			var timeSincePrompt = DateTime.UtcNow - LastPromptedInviter;
			// Positive while still inside the cooldown: a prompt 2.5 days ago gives 0.5 and
			// blocks, one 3.2 days ago gives -0.2 and allows, and exactly 3 days still blocks.
			var daysSinceNotPrompted = DaysBetweenPrompts - timeSincePrompt.TotalDays;
			return daysSinceNotPrompted < 0;
		}
	}
	/// <summary>
	/// Same gates as the invite prompt, minus the contacts check and the level gap.
	/// </summary>
	public static bool CanShowRatingPrompt {
		get {
			if (ForceShowRate) {
				return true;
			}
			
			if (!App.ApiRequester.Reachable()) { return false; }
			if (Application.internetReachability == NetworkReachability.NotReachable) { return false; }
			if (HasRatedApp) { return false; }
			if (TimesCanceledRating >= DaysBetweenPrompts) { return false; }
			if (!FeatureLocker.IsFeatureUnlocked("RATING PROMPT", 4)) { return false; }
			var timeSincePrompt = DateTime.UtcNow - LastPromptedRating;
			var daysSinceNotPrompted = DaysBetweenPrompts - timeSincePrompt.TotalDays;
			return daysSinceNotPrompted < 0;
		}
	}
	
	public static bool HasRatedApp {
		// Stored as 1 or 0; any positive stored value reads as true.
		get { return PlayerPrefs.GetInt("ratings_has_rated", 0) > 0; }
		set { 
			int val = value ? 1 : 0;
			PlayerPrefs.SetInt("ratings_has_rated", val); 
			Debug.LogWarning("set HasRatedApp to " + value + " " + val);
		}
	}
	
	public static bool HasInvited {
		// Persisted under the key shown, separate from the rating flag's key.
		get { return PlayerPrefs.GetInt("inviter_has_rated", 0) > 0; }
		set { 
			int val = value ? 1 : 0;
			PlayerPrefs.SetInt("inviter_has_rated", val); 
			Debug.LogWarning("set HasInvited to " + value + " " + val);
		}
	}
	
	public static bool HasPlusOned {
		get { return PlayerPrefs.GetInt("google_has_plusOned", 0) > 0; }
		set { 
			int val = value ? 1 : 0;
			PlayerPrefs.SetInt("google_has_plusOned", val); 
			Debug.LogWarning("set HasPlusOned to " + value + " " + val);
		}
	}
	
	private static DateTime LastPromptedRating {
		get { 
			var promptString = PlayerPrefs.GetString("ratings_last_prompted", string.Empty);
			
			if (string.IsNullOrEmpty(promptString)) {
				// A missing value reads as 15 days ago, which already clears the 3-day cooldown,
				// so a first prompt is allowed.
				return DateTime.UtcNow.AddDays(-15);
			}
			// Written with DateTime's default ToString and read back with DateTime.Parse, so both
			// follow the current culture's format.
			var date = DateTime.Parse(promptString);
			return date;
		}
		set { 
			PlayerPrefs.SetString("ratings_last_prompted", value.ToString()); 
		}
	}
	
	private static DateTime LastPromptedInviter {
		get { 
			var promptString = PlayerPrefs.GetString("inviter_last_prompted", string.Empty);
			
			if (string.IsNullOrEmpty(promptString)) {
				return DateTime.UtcNow.AddDays(-15);
			}
			var date = DateTime.Parse(promptString);
			return date;
		}
		set { 
			PlayerPrefs.SetString("inviter_last_prompted", value.ToString()); 
		}
	}
	
	private static DateTime LastPromptedPlusOne {
		get { 
			var promptString = PlayerPrefs.GetString("plusOne_last_prompted", string.Empty);
			
			if (string.IsNullOrEmpty(promptString)) {
				return DateTime.UtcNow.AddDays(-15);
			}
			var date = DateTime.Parse(promptString);
			return date;
		}
		set { 
			PlayerPrefs.SetString("plusOne_last_prompted", value.ToString()); 
		}
	}
	
	/// <summary>
	/// Once this count reaches DaysBetweenPrompts (3), CanShowRatingPrompt stays false unless
	/// forced.
	/// </summary>
	private static int TimesCanceledRating {
		get { return PlayerPrefs.GetInt("ratings_times_canceled", 0); }
		set { PlayerPrefs.SetInt("ratings_times_canceled", value); }
	}
	
	private static int TimesCanceledInviter {
		get { return PlayerPrefs.GetInt("inviter_times_canceled", 0); }
		set { PlayerPrefs.SetInt("inviter_times_canceled", value); }
	}

	private static int TimesCanceledPlusOne {
		get { return PlayerPrefs.GetInt("plusOne_times_canceled", 0); }
		set { PlayerPrefs.SetInt("plusOne_times_canceled", value); }
	}
	
	private static int LastLevelShowedSomething {
		// Defaults to -1 when nothing has been shown yet, which lowers the invite level gate by
		// one.
		get { return PlayerPrefs.GetInt("last_lvl_shown", -1); }
		set { PlayerPrefs.SetInt("last_lvl_shown", value); }
	}
	
	/// <summary>
	/// Runs on each activation; if neither flow is eligible, no window is switched and the popup
	/// keeps whichever windows were last active.
	/// </summary>
	void OnEnable() {
		if (CanShowRatingPrompt) {
			PromptRating();
			// Reset only after the prompt is set up, so a forced prompt appears once.
			ForceShowRate = false;
		}
		else if (CanShowInviterPrompt) {
			PromptInviter();
			ForceShowRecommend = false;
		}
	}
	
	/// <summary>
	/// Opens the rating flow on the "enjoying" question and hides the other windows of both flows;
	/// it also stamps the time and level so the cooldowns start.
	/// </summary>
	private void PromptRating() {
		NGUITools.SetActive(WouldYouRecommendWindow, false);
		NGUITools.SetActive(AreYouEnjoyingWindow, true);
		NGUITools.SetActive(ImprovementWindow, false);
		NGUITools.SetActive(ImprovementReceipt, false);
		NGUITools.SetActive(RateUsPrompt, false);
		NGUITools.SetActive(RecommendWindow, false);
		LastPromptedRating = DateTime.UtcNow;
		
		// This value is shared with the invite gate, so showing the rating prompt pushes the
		// invite back by levelsBetweenRateAndRecommend levels.
		LastLevelShowedSomething = App.Player.level;
		CurrentFlow = Flow.RATING;
	}
	
	private void PromptInviter() {
		NGUITools.SetActive(WouldYouRecommendWindow, true);
		NGUITools.SetActive(AreYouEnjoyingWindow, false);
		NGUITools.SetActive(ImprovementWindow, false);
		NGUITools.SetActive(ImprovementReceipt, false);
		NGUITools.SetActive(RateUsPrompt, false);
		NGUITools.SetActive(RecommendWindow, false);

		LastPromptedInviter = DateTime.UtcNow;

		LastLevelShowedSomething = App.Player.level;
		CurrentFlow = Flow.INVITE;
	}

	/// <summary>
	/// Hides all six flow windows and stamps the plus-one time and level; CurrentFlow is left
	/// unchanged.
	/// </summary>
	private void PromptPlusOne() {
		NGUITools.SetActive(WouldYouRecommendWindow, false);
		NGUITools.SetActive(AreYouEnjoyingWindow, false);
		NGUITools.SetActive(ImprovementWindow, false);
		NGUITools.SetActive(ImprovementReceipt, false);
		NGUITools.SetActive(RateUsPrompt, false);
		NGUITools.SetActive(RecommendWindow, false);

		LastPromptedPlusOne = DateTime.UtcNow;

		LastLevelShowedSomething = App.Player.level;
	}
	
	/// <summary>
	/// The rated flag is set as soon as the store is opened, so the rating prompt is not offered
	/// again whatever the user does in the store.
	/// </summary>
	private void openStore() {
		HasRatedApp = true;
		Application.OpenURL(App.Config.Key("marketUrl"));
	}
	
	/// <summary>
	/// Only one branch can run, because CurrentFlow holds a single value.
	/// </summary>
	private void cancel() {
		if (CurrentFlow == Flow.RATING) {
			CancelRating();
		}
		if (CurrentFlow == Flow.INVITE) {
			CancelInviter();
		}
	}
	
	private void CancelRating() {
		// Each cancel counts toward the limit of DaysBetweenPrompts, and the whole popup is then
		// closed.
		TimesCanceledRating++;
		Debug.LogWarning("TIMES CANCELED RATING: " + TimesCanceledRating);
		NGUITools.SetActive(gameObject, false);
	}
		
	private void CancelInviter() {
		TimesCanceledInviter++;
		Debug.LogWarning("TIMES CANCELED INVITER: " + TimesCanceledInviter);
		NGUITools.SetActive(gameObject, false);
	}
	
	/// <summary>
	/// Switches to the receipt window and fills in its texts; the chips are only granted later, by
	/// collectedReceipt.
	/// </summary>
	private void submittedFeedback() {
		NGUITools.SetActive(AreYouEnjoyingWindow, false);
		NGUITools.SetActive(ImprovementWindow, false);
		NGUITools.SetActive(ImprovementReceipt, true);
		NGUITools.SetActive(RateUsPrompt, false);
		NGUITools.SetActive(RecommendWindow, false);
		NGUITools.SetActive(PlusOneBackstop, false);
		
		ReceiptThankYou.text = string.Format("Thank you for the feedback!\nHere's {0} chips as a thank you.", ThankYouCreditsAmount);
		ReceiptAmount.text = ThankYouCreditsAmount.ToString();
	}
	
	private void collectedReceipt() {
		App.Player.AddCredits(ThankYouCreditsAmount);
		// The notification lets listeners refresh the shown balance after the credits are added.
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		
		NGUITools.SetActive(gameObject, false);
	}
	
	private void clickedRecommend() {
		// Marks the invite as done, so CanShowInviterPrompt stays false from then on unless
		// forced.
		HasInvited = true;
		NGUITools.SetActive(gameObject, false);
	}
	
	/// <summary>
	/// Public so it can be called with a message; marks plus-one as done and closes both the
	/// backstop and the popup.
	/// </summary>
	public void ClickedGooglePlusOne(string message = "") {
		Debug.LogWarning("PLUS ONE CLICKED! - " + message);
		
		HasPlusOned = true;
		NGUITools.SetActive(PlusOneBackstop, false);
		NGUITools.SetActive(gameObject, false);
	}
	
	/// <summary>
	/// Counts the cancel, logs it with the message, and closes both the backstop and the popup.
	/// </summary>
	public void CanceledGooglePlusOne(string message = "") {
		TimesCanceledPlusOne++;

		Debug.LogWarning("TIMES CANCELED PLUSONE: " + TimesCanceledPlusOne + " - " + message);

		NGUITools.SetActive(PlusOneBackstop, false);
		NGUITools.SetActive(gameObject, false);
	}
}
