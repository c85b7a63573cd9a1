/*
 * A level-up reward banner. On enable it computes the credit reward, doubled while the
 * double_levelup_reward special is active. It then slides and glows the banner, counts the label
 * up from zero to the reward, and bounces its scale. RewardAndClose grants the credits plus one
 * key, runs the post-level-up checks and hides the banner. Disabling stops the count coroutine.
 */
using UnityEngine;
using System.Collections;

public class LevelupFrictionless : MonoBehaviour
{
	public enum SlideDirection
	{
		DOWN,
		UP
	}
	
	public UILabel amountLabel;
	public float countDuration = 2; // time in seconds it takes to cycle from start to target
	private decimal rewardAmount;
	
	public SlideDirection slideDirection;
	public TweenPosition tweenPos;
	public TweenScale tweenScale;
	public TweenColor glow;
	
	/// <summary>
	/// Held per instance and not saved. Once it is set, the clubs unlock-level check is skipped for
	/// the rest of this component's lifetime.
	/// </summary>
	private bool hasShownClubsIntroThisSession;
	
	void OnEnable()
	{
		SetUp();
		PlayCompleteAnimation();
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
	}
	
	public void TurnOn()
	{
		NGUITools.SetActive(gameObject, true);
	}
	
	private void SetUp()
	{
		// Example: levelCreditBonus 250 with the special active gives a reward of 500.
		int specialClubMultiplier = SpecialsManager.IsActive(SpecialsManager.double_levelup_reward) ? 2 : 1;
		
		rewardAmount = (decimal)(Economy.levelCreditBonus * specialClubMultiplier);
		amountLabel.text = "+" + rewardAmount.ToString(Game.numberFormat);
	}

	#region Animate Reward

	private void SetLabelAmount(string amount)
	{
		amountLabel.text = amount;		
	}	
	
	private void PlayCompleteAnimation()
	{
		SlideOut();
		Glow();
		StartCoroutine(CountUp(rewardAmount));
	}

	private void SlideOut()
	{
		if(slideDirection == SlideDirection.DOWN)
		{
			// This branch and the next make to.y negative for DOWN and positive for UP, whatever
			// sign it was set with.
			if(tweenPos.to.y > 0)
				tweenPos.to.y *= -1;
		}
		else if(slideDirection == SlideDirection.UP)
		{
			if(tweenPos.to.y < 0)
				tweenPos.to.y *= -1;
		}
		
		tweenPos.Reset();
		tweenPos.Play(true);
	}
	
	private void Glow()
	{
		glow.Reset();
		glow.Play(true);
	}
	
	private void BounceTweenScale()
	{
		tweenScale.Reset();
		tweenScale.Play(true);
	}

	private void RewardAndClose()
	{
		RewardPlayer();
		NGUITools.SetActive(gameObject, false);
	}
	#endregion
	
	#region Reward Player
	private void RewardPlayer()
	{		
		App.Player.AddCredits(rewardAmount);
		App.Player.Properties.keys += 1;
		
		PostLevelUpCheck();

		NotificationCenter.DefaultCenter.PostNotification(null, "UpdatePlayerStats");
	}	
	
	#endregion
	
	#region BulkCountUpNoTween

	private IEnumerator CountUp(decimal targetValue)
	{
		// This is a rate per second, so 500 over 2 s adds 250 per second of deltaTime. The
		// assignment after the loop snaps any overshoot to the exact target.
		decimal incrementPerFrame = targetValue / (decimal)countDuration; // we're assuming it's always a cycle from 0 - target
		decimal startValue = 0;
		
		while(startValue < targetValue)
		{
			startValue += incrementPerFrame * (decimal)Time.deltaTime;
			SetLabelAmount("+" + startValue.ToString(Game.numberFormat));
			yield return null;
		}
		
		startValue = targetValue;
		SetLabelAmount("+" + targetValue.ToString(Game.numberFormat));
		
		OnCountUpComplete();
	}

	private void OnCountUpComplete()
	{
		BounceTweenScale();
	}
	
	#endregion
	
	#region PostLevelUp
	/// <summary>
	/// First contributes the level-up club points. On the first pass that reaches the clubs unlock
	/// level (11 unless FeatureLocker supplies one), it marks the intro as shown and returns before
	/// the profile check. Otherwise, if UPDATE PROFILE is unlocked and the profile name is still
	/// "Player", it opens UpdateProfilePopup.
	/// </summary>
	private void PostLevelUpCheck()
	{
		ClubManager.contribute(ClubManager.ClubPointsEarned_LevelUp, ContributionCondition.LEVEL_UP, false);
		
		if (!hasShownClubsIntroThisSession)
		{
			int unlockLevel = 11;
			if (FeatureLocker.Instance != null)
			{
				FeatureLocker.LockedFeature feature = FeatureLocker.Instance.GetFeatureFromName("CLUBS");
				if (feature != null)
					unlockLevel = feature.unlockLevel;
			}

			if (App.Player.level == unlockLevel)
			{
				hasShownClubsIntroThisSession = true;
				return;
			}
		}
		
		if (FeatureLocker.IsFeatureUnlocked("UPDATE PROFILE", 12) && App.Player.Properties.profile_name == "Player")
		{
			ConnectionlessPopupManager.EnableWindow<UpdateProfilePopup>(5, true);
		}
	}	
	#endregion
}
