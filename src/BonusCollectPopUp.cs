/*
 * Builds and runs the lobby bonus collection window, which sums the login, VIP, more-games and tap
 * bonuses into one total. UpdateLabels computes that total and shows or hides each bonus row, and
 * it runs when the window is enabled and from a polling Update. CollectBonus pays out the total,
 * marks each bonus as taken, resets the shared state and closes the window either through a close
 * animation or through DeactivateWindow. Notifications report whether the popup is showing and ask
 * other listeners to refresh player stats.
 */
using System.Collections;
using UnityEngine;

public class BonusCollectPopUp : MonoSingleton<BonusCollectPopUp>
{
	/// <summary>
	/// Static, so tap winnings build up across instances until CollectBonus sets them back to zero.
	/// </summary>
	public static int tapWinnings;

	public GameObject welcomeBanner;

	public ParticleSystem bonusStars;

	public GameObject loginGroup;

	public UILabel loginBonusAmountLabel;

	public GameObject VIPGroup;

	public UILabel VIPBonusAmountLabel;

	public UILabel VIPLevelLabel;

	public GameObject moreGameGroup;

	public GameObject moreGamesAmountLabelGroup;

	public UILabel moreGamesBonusAmountLabel;

	public UILabel moreGamesInstallLabel;

	public UILabel InstallGamesLabel;

	public GameObject tapBonusGroup;

	public UILabel tapBonusAmountLabel;

	public UILabel totalBonusAmountLabel;

	public DynamicCountdownLabel loginBonusTimerLabel;

	public DynamicCountdownLabel moreGamesBonusTimerLabel;

	public LoginBonusCloseAnimation loginBonusAnimation;

	[SerializeField]
	private StatViewReplicator statViewReplicator;

	/// <summary>
	/// Holds the credits that CollectBonus pays out, as last computed by UpdateLabels.
	/// </summary>
	private decimal total;

	/// <summary>
	/// Static, so the welcome banner and stars are shown only until the first collection in the
	/// running app.
	/// </summary>
	private static bool hasShown = false;

	private bool hasCollectedTapWIns;

	private int timer;

	private bool readyToCollect;

	public void UpdateLabels()
	{
		if (Application.loadedLevelName != "GameLobby")
		{
			return;
		}
		// The total is rebuilt from zero on each call, so repeated refreshes never count a bonus
		// twice.
		this.total = new decimal(0);
		this.VIPLevelLabel.text = string.Format(Localization.Localize("level_with_vip_percent_lower", "Level {0} (+{1}%)"), VipHandler.Instance.GetVIPLevel(-1).ToString(), (VipHandler.Instance.GetLoginBonusPercentByLevel(-1) * 100f).ToString());
		if (LoginBonus.GetCollectState())
		{
			NGUITools.SetActive(this.loginGroup.gameObject, true);
			NGUITools.SetActive(this.loginBonusTimerLabel.gameObject, false);
			NGUITools.SetActive(this.VIPGroup.gameObject, true);
			// The VIP bonus is a fraction of the base login bonus; with a percent of 0.25 and 1000
			// credits, num is 250 and the total grows by 1250.
			float num = VipHandler.Instance.GetLoginBonusPercentByLevel(-1) * (float)GeneralBonusCollectWindow.CreditsBonus;
			this.VIPBonusAmountLabel.text = num.ToString(Game.intFormat);
			this.loginBonusAmountLabel.text = GeneralBonusCollectWindow.CreditsBonus.ToString(Game.intFormat);
			this.total += (decimal)GeneralBonusCollectWindow.CreditsBonus;
			this.total += decimal.Parse(num.ToString());
		}
		else
		{
			NGUITools.SetActive(this.loginGroup.gameObject, false);
			NGUITools.SetActive(this.loginBonusTimerLabel.gameObject, true);
			this.VIPBonusAmountLabel.text = "0";
		}
		// The more-games row is refreshed only when that feature is unlocked; otherwise the whole
		// group is hidden.
		if (FeatureLocker.IsFeatureUnlocked("MORE GAMES", 2))
		{
			MoreGamesBonusManager.Instance.Refresh(string.Empty);
			UILabel installLabel = this.moreGamesInstallLabel;
			string str = Localization.Localize("install_games_upper", string.Empty) + " " + MoreGamesBonusManager.GamesInstalledRatio;
			this.InstallGamesLabel.text = str;
			installLabel.text = str;
			if (MoreGamesBonusManager.CanCollect)
			{
				NGUITools.SetActive(this.moreGamesBonusTimerLabel.gameObject, false);
				NGUITools.SetActive(this.moreGamesAmountLabelGroup.gameObject, true);
				this.moreGamesBonusAmountLabel.text = MoreGamesBonusManager.TotalBonus.ToString(Game.intFormat);
				this.total += (decimal)MoreGamesBonusManager.TotalBonus;
			}
			else
			{
				NGUITools.SetActive(this.moreGamesBonusTimerLabel.gameObject, true);
				NGUITools.SetActive(this.moreGamesAmountLabelGroup.gameObject, false);
			}
		}
		else
		{
			NGUITools.SetActive(this.moreGameGroup.gameObject, false);
		}
		if (!BonusCollectPopUp.hasShown)
		{
			NGUITools.SetActive(this.welcomeBanner, true);
			this.ToggleBonusStars(true);
		}
		else
		{
			NGUITools.SetActive(this.welcomeBanner, false);
		}
		if (BonusCollectPopUp.tapWinnings > 0)
		{
			NGUITools.SetActive(this.tapBonusGroup, true);
			this.tapBonusAmountLabel.text = BonusCollectPopUp.tapWinnings.ToString();
			// Tap winnings are added last; with the example above plus 40 tap credits, the total
			// becomes 1290.
			this.total += (decimal)BonusCollectPopUp.tapWinnings;
		}
		else
		{
			NGUITools.SetActive(this.tapBonusGroup, false);
		}
		// The stat view is shown only when there is something to collect.
		this.statViewReplicator.SetStatViewActive(this.total > new decimal(0), false);
		this.totalBonusAmountLabel.text = this.total.ToString(Game.intFormat);
		this.readyToCollect = false;
	}

	public void ToggleBonusStars(bool b)
	{
		NGUITools.SetActive(this.bonusStars.gameObject, b);
	}

	private void OnEnable()
	{
		// Outside the lobby scene the window turns itself off right away and does not post that it
		// was shown.
		if (Application.loadedLevelName != "GameLobby")
		{
			NGUITools.SetActive(base.gameObject, false);
			return;
		}
		this.UpdateLabels();
		NotificationCenter.DefaultCenter.PostNotification(this, "BonusCollectShownPreviously", new Hashtable
		{
			{
				"ShownPopup",
				true
			}
		});
	}

	private void Update()
	{
		// Checks once every 30 frames. Because UpdateLabels clears readyToCollect at its end, a
		// bonus that stays collectable has its labels rebuilt on every 30th frame.
		if ((this.timer += 1) % 30 == 0)
		{
			if (!this.readyToCollect)
			{
				if (LoginBonus.GetCollectState() || (MoreGamesBonusManager.CanCollect && base.gameObject.activeSelf))
				{
					this.readyToCollect = true;
					this.UpdateLabels();
				}
			}
		}
	}

	/// <summary>
	/// The order matters: the total is added to the player and passed to the close animation before
	/// it is set back to zero.
	/// </summary>
	private void CollectBonus()
	{
		if (LoginBonus.GetCollectState())
		{
			LoginBonus.BonusCollected();
			LoginBonus.setDailyGoalFlag();
			if (FeatureLocker.IsFeatureUnlocked("CLUBS", 8))
			{
				ClubManager.contribute(ClubManager.ClubPointsEarned_CollectBonus, ContributionCondition.BONUS_COLLECT, true);
			}
		}
		if (MoreGamesBonusManager.CanCollect)
		{
			MoreGamesBonusManager.CanCollect = false;
		}
		// Pays whatever total the last UpdateLabels call computed, then saves the player state.
		App.Player.AddCredits(this.total);
		App.Player.SaveState();
		BonusCollectPopUp.tapWinnings = 0;
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		NotificationCenter.DefaultCenter.PostNotification(this, "BonusCollected");
		if (FeatureLocker.IsFeatureUnlocked("LIMITED TIME OFFER", 3))
		{
			ConnectionlessPopupManager.EnableWindow<LimitedTimePackage>(130, true);
		}
		// Without a close animation the window closes at once; otherwise the animation is trusted
		// to close it, possibly through DelayDeactivateWindow.
		if (this.loginBonusAnimation == null)
		{
			this.DeactivateWindow();
		}
		else
		{
			this.loginBonusAnimation.DoCloseAnimation(this.total > new decimal(0));
		}
		this.total = new decimal(0);
		BonusCollectPopUp.tapWinnings = 0;
		BonusCollectPopUp.hasShown = true;
		this.hasCollectedTapWIns = true;
		this.readyToCollect = false;
		this.ToggleBonusStars(false);
	}

	private void DeactivateWindow()
	{
		if (this.loginBonusAnimation != null)
		{
			this.loginBonusAnimation.DoCloseAnimation(this.total > new decimal(0));
		}
		NGUITools.SetActive(base.gameObject, false);
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		// Posts false, matching the true posted in OnEnable, so listeners know the popup is no
		// longer showing.
		NotificationCenter.DefaultCenter.PostNotification(this, "BonusCollectShownPreviously", new Hashtable
		{
			{
				"ShownPopup",
				false
			}
		});
	}

	public void DelayDeactivateWindow(float delay)
	{
		// Invoke looks the method up by name, so renaming DeactivateWindow would silently stop the
		// delayed close.
		base.Invoke("DeactivateWindow", delay);
	}
}
