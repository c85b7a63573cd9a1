/*
 * Checks the game's progression rules against fixed numbers: bet ladders, XP needs and level
 * bonuses per level, server specials that change the periodic bonus, the secret bonus pool, and
 * the rewards paid by level-up popups, table effects, reward clusters, bundles and the secret
 * gift. Every test starts the video poker app, and Host.Step advances time so that frame-driven
 * popups and animations run. The player starts with 1000 credits and 10 keys, and the totals below
 * build on those values.
 */
using System;
using System.IO;
using pririto.storage;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	/// <summary>
	/// Returns the current Unix time in seconds shifted by offsetSeconds, so special start and end
	/// times are set relative to the running clock; a negative offset lies in the past.
	/// </summary>
	static long Now(int offsetSeconds)
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + offsetSeconds;
	}

	[Fact]
	public void EconomyLaddersRewardsAndBonusesFollowTheLevel()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Economy.setLevel(1);
		Assert.Equal(new int[] { 5, 10 }, Economy.bets.ToArray());
		Assert.Equal(100, Economy.xpNeeded);
		Economy.setLevel(8);
		Assert.Equal(new int[] { 5, 10, 15, 20, 25, 50 }, Economy.bets.ToArray());
		Assert.Equal(175, Economy.getLevelCreditBonus());
		Economy.setLevel(102);
		Assert.Equal(322600, Economy.xpNeeded);
		Assert.Equal(500, Economy.getLevelCreditBonus());
		// Dropping back to level 3 checks that the bet list is rebuilt for the new level and can
		// shrink, not only grow.
		Economy.setLevel(3);
		Assert.Equal(new int[] { 5, 10, 15 }, Economy.bets.ToArray());

		Assert.Equal(4 * 3600, Economy.getPeriodicIntervalSeconds());
		Assert.Equal(100, Economy.getPeriodicCreditsBonus());
		// Specials a and b began a minute ago and end an hour ahead, so both are live. Special c
		// starts 600 seconds from now, so the level bonus stays at 50, which is the same level-3
		// reward that the cluster test pays.
		WriteServerData("{\"specials\": {\"specials\": {\"a\": {\"tag\": \"bonus_each_2_hours\", \"start_time\": " + Now(-60) + ", \"end_time\": " + Now(3600)
			+ "}, \"b\": {\"tag\": \"double_bonus_collect\", \"start_time\": " + Now(-60) + ", \"end_time\": " + Now(3600)
			+ "}, \"c\": {\"tag\": \"double_levelup_reward\", \"start_time\": " + Now(600) + ", \"end_time\": " + Now(3600) + "}}}}");
		// The values are asserted only after a forced flush and a frame step, which is the order
		// through which written server data reaches the economy.
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds);
		// With both live specials, the interval halves from 4 to 2 hours and the periodic credits
		// double from 100 to 200.
		Assert.Equal(2 * 3600, Economy.getPeriodicIntervalSeconds());
		Assert.Equal(200, Economy.getPeriodicCreditsBonus());
		Assert.Equal(50, Economy.getLevelCreditBonus());

		// Resetting first means the stored pool comes only from these bets. A 1000 bet must add
		// between 7.5 and 10, which is 0.75% to 1% of the bet. The pool is stored as a decimal
		// string in PlayerPrefs.
		Economy.resetSecretBonusContrib();
		Economy.addBetToSecretBonus(1000);
		decimal pool = decimal.Parse(PlayerPrefs.GetString("SecretBonusContrib"));
		Assert.InRange(pool, 7.5m, 10m);
		Economy.addBetToSecretBonus(1000);
		Assert.True(decimal.Parse(PlayerPrefs.GetString("SecretBonusContrib")) > pool);
	}

	[Fact]
	public void XpPastTheNeedRaisesTheLevelOpensThePopupAndContributesClubPoints()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();

		// Level 1 needs 100 XP. The first 60 stays below that; the second brings the total to 120,
		// which reaches level 2 with 20 XP carried over toward the new need of 200.
		GameController.GrantExpCheckForLevelup(60);
		Assert.Equal(1, App.Player.level);
		GameController.GrantExpCheckForLevelup(60);
		Assert.Equal(2, App.Player.level);
		Assert.Equal(20, App.Player.experience);
		Assert.Equal(200, Economy.xpNeeded);
		Host.Step(Host.FrameSeconds);

		LevelupPopup popup = ConnectionlessPopupManager.GetWindow<LevelupPopup>();
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal("2", popup.GetComponentInChildren<UILabel>().text);
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds);
		// The data sent to the server, written to server-received.json, must hold one club
		// contribution of 25 points for the level-up.
		Assert.Contains("\"club_contributions\":[{\"points\":25,\"condition\":0}]", File.ReadAllText(Path.Combine(dataPath, "server-received.json")));
	}

	[Fact]
	public void LevelFiveAwardGrantsTwoThousandWhenItCloses()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		App.Player.level = 4;
		Economy.setLevel(4);
		GameController.GrantExpCheckForLevelup(Economy.xpNeeded);
		Host.Step(Host.FrameSeconds * 2);
		// The level-5 award appears only after the level-up popup is hidden and two more frames
		// pass.
		ConnectionlessPopupManager.GetWindow<LevelupPopup>().gameObject.SetActive(false);
		Host.Step(Host.FrameSeconds * 2);
		Level5Award award = ConnectionlessPopupManager.GetWindow<Level5Award>();
		Assert.True(award.gameObject.activeSelf);
		// Credits are read while the award is still open, so the 2000 must be paid when the award
		// is deactivated.
		decimal before = App.Player.credits;

		award.gameObject.SetActive(false);

		Assert.Equal(before + 2000, App.Player.credits);
	}

	[Fact]
	public void TableLevelUpCountsTheRewardUpAndAddsItWithAKey()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		GameController game = Program.BuildTable();
		Host.Step(Host.FrameSeconds);

		GameController.GrantExpCheckForLevelup(100);
		// After one second the label is still counting toward +25. Three seconds later the effect
		// has closed and 25 credits and one key have been added to 1000 and 10.
		Host.Step(1f);
		Assert.True(game.levelupFrictionless.gameObject.activeSelf);
		Assert.NotEqual("+25", game.levelupFrictionless.amountLabel.text);
		Host.Step(3f);

		Assert.Equal("+25", game.levelupFrictionless.amountLabel.text);
		Assert.False(game.levelupFrictionless.gameObject.activeSelf);
		Assert.Equal(1025m, App.Player.credits);
		Assert.Equal(11, App.Player.Properties.keys);
	}

	[Fact]
	public void RewardClusterAddsTheLevelRewardWhenTheFirstCoinLands()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		App.Player.level = 3;
		Economy.setLevel(3);
		GameObject root = new GameObject("cluster");
		// The root and the stack stay inactive while fields are assigned, so the components'
		// start-up code already sees them when the root is activated.
		root.SetActive(false);
		LevelUpRewardCluster cluster = root.AddComponent<LevelUpRewardCluster>();
		cluster.rewardCountUpLabel = new GameObject("reward").AddComponent<CountUpLabelFromSlots>();
		cluster.levelUpGainedClubPoints = new GameObject("club").AddComponent<CountUpLabelFromSlots>();
		GameObject stack = new GameObject("stack");
		stack.transform.parent = root.transform;
		stack.SetActive(false);
		cluster.coinStackManager = stack.AddComponent<GeneralCoinStackManager>();
		root.SetActive(true);

		Host.Step(2f);

		Assert.Equal(1050m, App.Player.credits);
		Assert.Equal("50", cluster.rewardCountUpLabel.UiLabel.text);
		Assert.Equal("25", cluster.levelUpGainedClubPoints.UiLabel.text);
	}

	[Fact]
	public void BundleOfferGrantsOnlyWhenFreeBecauseBillingAnswersUnpaid()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		JsonDictionary bundle = new JsonDictionary(MiniJSON.Json.Deserialize("{\"id\": \"vpoker_bundle2\", \"price\": 4.99, \"rewards\": {\"credits\": 500, \"keys\": 3, \"eggs\": 2}}") as System.Collections.IDictionary);
		LevelupPopupReward paid = Reward(false);
		paid.Setup(bundle);
		Assert.Equal("$4.99", paid.GetComponentsInChildren<UILabel>(true)[4].text);

		// The paid purchase leaves credits and keys untouched; only the free variant below grants
		// the bundle's 500 credits, 3 keys and 2 eggs.
		paid.DoPurchase();
		Assert.Equal(1000m, App.Player.credits);
		Assert.Equal(10, App.Player.Properties.keys);

		LevelupPopupReward free = Reward(true);
		free.Setup(bundle);
		free.DoPurchase();
		Assert.Equal(1500m, App.Player.credits);
		Assert.Equal(13, App.Player.Properties.keys);
		Assert.Equal(2, App.Player.Properties.Eggs.Count);
	}

	/// <summary>
	/// Instantiates the reward prefab and sets its serialized isFree flag and an empty enable list
	/// before activating it.
	/// </summary>
	static LevelupPopupReward Reward(bool isFree)
	{
		GameObject prefab = Resources.Load("prefabs/LevelupPopupReward") as GameObject;
		LevelupPopupReward reward = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<LevelupPopupReward>();
		Program.SetSerialized(reward, "isFree", isFree);
		Program.SetSerialized(reward, "purchaseStuffToEnable", new GameObject[0]);
		reward.gameObject.SetActive(true);
		return reward;
	}

	[Fact]
	public void SecretGiftShowsItsLevelAndPaysTheBonusWhenTheAnimationCloses()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		GameController game = Program.BuildTable();
		GameObject teaserObject = new GameObject("teaser");
		teaserObject.SetActive(false);
		SecretGiftTeaser teaser = teaserObject.AddComponent<SecretGiftTeaser>();
		teaser.textLabel = new GameObject("text").AddComponent<UILabel>();
		teaser.lvlLabel = new GameObject("level").AddComponent<UILabel>();
		teaserObject.SetActive(true);
		Host.Step(Host.FrameSeconds);
		Assert.Equal("5", teaser.lvlLabel.text);
		Assert.Equal("5", MonoSingleton<SecretGiftIndicator>.Instance.levelCounterLabel.text);

		App.Player.level = 4;
		Economy.setLevel(4);
		decimal before = App.Player.credits;
		// Reaching level 5 sets a 500 secret bonus. For the first second only the gift animation
		// plays, the indicator is hidden and nothing is paid.
		GameController.GrantExpCheckForLevelup(Economy.xpNeeded);
		Assert.Equal(500m, Economy.secretCreditBonus);
		Host.Step(1f);
		Assert.True(game.secretGiftAnimation.gameObject.activeSelf);
		Assert.False(game.giftIndicator.activeSelf);
		Assert.Equal(before, App.Player.credits);

		// After the animation both the secret bonus and the level bonus are paid, and the
		// indicator returns counting toward level 10.
		Host.Step(3f);
		Assert.Equal(before + 500 + Economy.getLevelCreditBonus(), App.Player.credits);
		Assert.True(game.giftIndicator.activeSelf);
		Assert.Equal("10", MonoSingleton<SecretGiftIndicator>.Instance.levelCounterLabel.text);
	}
}
