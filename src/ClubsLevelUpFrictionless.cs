/*
 * Shows the club points earned on level up. On enable, the club group is shown only if the user
 * meets the club requirements, and it slides in through a position tween. The label then counts up
 * from zero to the awarded points over about countDuration seconds and ends with a scale bounce.
 * Disabling stops the count coroutine, so enabling again restarts the whole sequence from zero.
 */
using UnityEngine;
using System.Collections;

public class ClubsLevelUpFrictionless : MonoBehaviour
{
	public enum SlideDirection
	{
		DOWN,
		UP
	}
	
	public UILabel clubPointsLabel;
	public float countDuration = 2; // time in seconds it takes to cycle from start to target
	private decimal clubPointsAwarded;
	
	public SlideDirection slideDirection;
	public TweenPosition clubTweenPos;
	public TweenScale clubsTweenScale;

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
		clubTweenPos.gameObject.SetActive(UIClub.UserMeetsClubRequirements);
		clubPointsAwarded = (decimal)(ClubManager.ClubPointsEarned_LevelUp);
		clubPointsLabel.text = "+" + clubPointsAwarded.ToString(Game.numberFormat);
	}

	#region Animate Reward

	private void SetClubPtsLabel(string clubPts)
	{
		clubPointsLabel.text = clubPts;
	}	
	
	private void PlayCompleteAnimation()
	{
		SlideOutClubs();
		StartCoroutine(CountUp(clubPointsAwarded));
	}

	private void SlideOutClubs()
	{
		if(slideDirection == SlideDirection.DOWN)
		{
			// This branch and the next make to.y negative for DOWN and positive for UP, whatever
			// sign it was set with. For example, 40 with DOWN becomes -40.
			if(clubTweenPos.to.y > 0)
				clubTweenPos.to.y *= -1;
		}
		else if(slideDirection == SlideDirection.UP)
		{
			if(clubTweenPos.to.y < 0)
				clubTweenPos.to.y *= -1;
		}
		
		clubTweenPos.Reset();
		clubTweenPos.Play(true);
	}
	
	private void BounceTweenScale()
	{
		clubsTweenScale.Reset();
		clubsTweenScale.Play(true);
	}

	private void CloseClubs()
	{
	}
	#endregion
	
	#region BulkCountUpNoTween

	private IEnumerator CountUp(decimal targetClubPts)
	{
		// This is a rate per second, so 500 points over 2 s adds 250 per second of deltaTime. A
		// target of zero skips the loop and goes straight to "+0" and the bounce.
		decimal incrementClubPtsPerFrame = targetClubPts / (decimal)countDuration; // we're assuming it's always a cycle from 0 - target
		decimal startClubPts = 0;
		
		while(startClubPts < targetClubPts)
		{
			startClubPts += incrementClubPtsPerFrame * (decimal)Time.deltaTime;
			SetClubPtsLabel("+" + startClubPts.ToString(Game.numberFormat));
			yield return null;
		}
		
		// This snaps any overshoot from the last frame back to the exact target.
		startClubPts = targetClubPts;
		SetClubPtsLabel("+" + targetClubPts.ToString(Game.numberFormat));
		
		OnCountUpComplete();
	}

	private void OnCountUpComplete()
	{
		BounceTweenScale();
	}
	
	#endregion
}
