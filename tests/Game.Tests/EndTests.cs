/*
 * Drives whole play sessions and checks how they end. Each test starts from Play.Start, writes
 * PlayerPrefs, GlobalParam or GetState directly, then taps buttons, touches objects and waits
 * before asserting on the shown texts, the active scene and the saved keys. ToMain and ReachGoal
 * take a run from the town into Main and up to a laid goal. Find and Die fake a pickup and a
 * death, so the clear, game-over and result screens have something to list. The static game state
 * and PlayerPrefs are shared by every helper and test, so each test relies on Play.Start before it
 * writes anything.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests
{
	// Main from the town, the first tutorials already seen as on a previous run.
	static void ToMain(params int[] tyutoreal)
	{
		Play.Start();
		// Tutorial 1 is always marked, so ToMain() with no arguments still marks one. The flags
		// are written before Play.Load, so Main's objects find them when they are built.
		foreach (int t in new[] { 1 }.Concat(tyutoreal))
		{
			PlayerPrefs.SetInt("TrainingTyutorealFlg" + t, 1);
		}
		Play.Load("Main");
		Play.Wait(3);
	}

	// Runs on until the goal piece is laid, then the player reaches it.
	static void ReachGoal()
	{
		// Polls at most 60 times, one Wait(1) apart, so a stage that never lays a Goal-tagged
		// object ends the loop instead of hanging the test.
		for (int i = 0; i < 60 && GameObject.FindGameObjectWithTag("Goal") == null; i++)
		{
			Play.Wait(1);
		}
		Play.Touch("PlayerScript", "Goal");
		Play.Wait(3);
	}

	// A find of this run as DropMaterial lays it: stone -20000, skill -10000, else an item's ATK.
	internal static void Find(int id, int atk)
	{
		// Only the id and the atk vary; every other field is the same for each find.
		GetState.getMaterialDataList.Add(new MaterialDataList(id, atk, 3, 0, 0, 0, -1, -1, -1, -1, -1, -1, 1, 2, 0, -1, 0));
		// Only -10000 counts as a skill: a stone's -20000 raises getItemCount, as does Find(5,
		// 30).
		if (atk == -10000)
		{
			GlobalParam.getSkillCount++;
		}
		else
		{
			GlobalParam.getItemCount++;
		}
	}

	static void Die()
	{
		// HP is dropped to 1 first, so the single HitDamage call brings the player down, as the
		// GAME OVER asserts after Die expect.
		GlobalParam.playerHP = 1;
		Play.Get<PlayerScript>().HitDamage(-1, true);
		Play.Wait(3);
	}

	// The seed makes the kill's drop a stone (強化石), a skill (ブリザード) or an item (ハンドアクス).
	[Theory]
	[InlineData(1, "強化石", "KyoukaItem_1")]
	[InlineData(3, "ブリザード", "SkillData1")]
	[InlineData(8, "Lv.1 ハンドアクス", "ItemData2")]
	public void GoalThenHomeSavesEachKindOfDropListed(int seed, string listed, string key)
	{
		ToMain(8);
		GlobalParam.debugFlg[2] = true;	// デバッグメニューの「必ずドロップ」
		EngineHost.Seed(seed);
		Play.Hit(Play.Near(), true);
		Play.Touch("Player", "DropMaterial");
		ReachGoal();
		Assert.Contains("STAGE CLEAR", Play.Texts());
		// The listed text and the saved key differ by kind: KyoukaItem_1 for the stone, SkillData1
		// for the skill, ItemData2 for the item.
		Play.Tap("GameControoler", "BackHomeButton");
		Assert.Contains("getItemText: " + listed, Play.Texts());
		Play.Tap("MaterialWindow", "CloseMaterialWindow", 1);
		Play.Wait(3);
		Play.NoErrors();
		Assert.Equal("Home", EngineHost.ActiveScene);
		Assert.True(PlayerPrefs.HasKey(key));
	}

	[Fact]
	public void TheSoulsOfTheEnemiesKilledByAStageClearAreSaved()
	{
		ToMain(8);
		ReachGoal();	// the clear kills the enemy still on the screen
		Play.NoErrors();
		Assert.True(PlayerPrefs.GetInt("NowEXP") > 0);
		// The shown text is NowEXP followed by " / " and a cap, so the expected prefix is built
		// from the saved value.
		Assert.Contains("UIEXPText: " + PlayerPrefs.GetInt("NowEXP") + " / ", Play.Texts());
	}

	[Fact]
	public void NextStageRaisesTheStageAndAfterTheBossTheFloor()
	{
		ToMain(8, 11);	// パリィの説明も見たプレイヤー
		for (int stage = 1; stage <= 3; stage++)
		{
			ReachGoal();
			// Stages 1 and 2 lay GoalFloor_0_0, so this is true only on the third pass.
			Assert.Equal(stage == 3, GameObject.FindGameObjectWithTag("Goal").name != "GoalFloor_0_0(Clone)");	// ボスはステージ3
			Play.Tap("GameControoler", "NextStargeButton");
			Play.Wait(4);
		}
		Play.NoErrors();
		// Area 1, stage 0 is shown as "2 - 1": each stored index is shown one higher.
		Assert.Equal(1, GlobalParam.AreaID);
		Assert.Equal(0, GlobalParam.AreaStageID);
		Assert.Contains("2 - 1", Play.Texts());
		Assert.Equal(0, PlayerPrefs.GetInt("LastClearArea"));
	}

	[Fact]
	public void DeathThenRetryHalvesTheSoulsOnceAndTheFindsAreShownThenLost()
	{
		ToMain(3);
		// One found item and 60 souls. The death halves them to 30, and the second RetryButton tap
		// must not halve them again, so 30 stays in both BattleViwe and NowEXP.
		Find(5, 30);
		Play.Get<BattleViwe>().getSoulNum = 60;
		Die();
		Assert.Contains("GAME OVER", Play.Texts());
		Assert.Contains("retryWindow/retryButton/soulText: 30", Play.Texts());
		Play.Tap("GameOverWindow", "RetryButton");
		Play.Tap("GameOverWindow", "RetryButton");
		Assert.Equal(30, Play.Get<BattleViwe>().getSoulNum);
		Assert.Equal(30, PlayerPrefs.GetInt("NowEXP"));
		Play.Tap("GameOverWindow", "CloseRetryWindow");
		Play.Wait(1.5f);
		Play.Tap("GameControoler", "ShowGetItemButton");
		Assert.Contains("getItemText: Lv.2 " + ItemData.ItemNameJp[5], Play.Texts());
		Play.Tap("MaterialWindow", "CloseMaterialWindow", 1);
		Assert.Contains("+5", Play.Texts());
		Play.Tap("GameOverWindow", "GameendButton");
		Play.Wait(2);
		Play.NoErrors();
		Assert.Equal("Home", EngineHost.ActiveScene);
		// 5 is the floor of GetDemonPoint checked in DemonPointsRewardAFastClimbAndAreAtLeastFive.
		Assert.Equal(5, PlayerPrefs.GetInt("HaveDemonPower"));
		// The find of a lost run is shown on the end screen, but ID 5 must not be among the owned
		// materials afterwards.
		GetState.GetMaterialDataList(-1, false);
		Assert.DoesNotContain(GetState.haveMaterialDataList, m => m.ID == 5);
	}

	[Theory]
	[InlineData(true, "YOU WIN", 9, 10)]
	[InlineData(false, "YOU LOSE", 10, 0)]
	public void RankerFightsWithItsSpecialAttackAndAWinSavesTheRank(bool win, string text, int rank, int points)
	{
		Play.Start();
		foreach (int t in new[] { 1, 14, 18, 19 })
		{
			PlayerPrefs.SetInt("TrainingTyutorealFlg" + t, 1);
		}
		Play.Tap("HomeControoler", "OpenRankerindow");
		Assert.Contains("フロア5までクリアすると", Play.Texts());
		// The first open shows the floor-5 lock text; AreaPlus with 4 lifts it, so the second open
		// lists the ranker.
		Play.Tap("bugScpiot", "AreaPlus", 4);
		Play.Tap("HomeControoler", "OpenRankerindow");
		Play.Tap("RankerPlate", "Button");
		Assert.Contains("無双ランク10位", Play.Texts());
		Play.Tap("YesNoButtonControoler", "Button2");
		// Button2 declines and leaves the ranker window open.
		Assert.True(Play.Get<HomeControoler>().rankerWindow.activeSelf);
		Play.Tap("RankerPlate", "Button");
		Play.Tap("YesNoButtonControoler", "Button1");
		Play.Wait(5);
		Assert.Contains("地下闘技場 / 新星のユウ戦", Play.Texts());
		Play.Touch("Enemy", "ObjGrupe");
		float rankerX = Play.Get<EnemyScript>().transform.position.x;
		Play.Wait(13);
		Assert.NotEqual(rankerX, Play.Get<EnemyScript>().transform.position.x);	// its own moves
		Assert.Contains(EngineHost.SceneObjects, g => g.name == "PowerUpMark(Clone)");
		Play.Tap("TyutorealControoler", "OKButton");
		if (win)
		{
			Play.Get<EnemyScript>().DoDead();
			Play.Wait(3);
		}
		else
		{
			Die();
		}
		Play.NoErrors();
		Assert.Contains(text, Play.Texts());
		Assert.DoesNotContain("retryWindow", Play.Texts());	// no retry in the arena
		// Winning moves NowRank from 10 to 9 and gives 10 UnlockPoint; losing keeps rank 10 and
		// gives 0.
		Assert.Equal(rank, PlayerPrefs.GetInt("NowRank"));
		Assert.Equal(points, PlayerPrefs.GetInt("UnlockPoint"));
	}

	[Fact]
	public void RunResultShowsThePointsAndResetsTheTower()
	{
		ToMain(8);
		PlayerPrefs.SetInt("NowStageNum", 3);
		ReachGoal();
		// NowStageNum 3 was set before the goal, so the result screen opens for a finished tower
		// with one reward left.
		Play.Get<StageClearWindow>().rewordNum = 1;
		Play.Tap("StageClearWindow", "OpenWindow");
		Play.Wait(1.5f);
		Assert.Contains("5pt", Play.Texts());
		Assert.False(PlayerPrefs.HasKey("NowStageNum"));
		Assert.Equal(5, PlayerPrefs.GetInt("HaveDemonPower"));
		// The first CloseButton must leave the window open while the reward is untaken; after
		// GetReword 0, the second one returns home.
		Play.Tap("StageClearWindow", "CloseButton");
		Assert.True(Play.Get<StageClearWindow>().gameObject.activeSelf);
		Play.Tap("StageClearWindow", "GetReword", 0);
		Play.Tap("StageClearWindow", "CloseButton");
		Play.Wait(3);
		Play.NoErrors();
		Assert.Equal("Home", EngineHost.ActiveScene);
	}

	[Theory]
	[InlineData(60f, 3, 90)]
	[InlineData(0f, 0, 5)]
	public void DemonPointsRewardAFastClimbAndAreAtLeastFive(float time, int area, int point)
	{
		ToMain();
		PlayerPrefs.SetFloat("LastClearTime", time);
		PlayerPrefs.SetInt("LastClearStageArea", area);
		// A 60-second climb to area 3 gives 90 points, while zero time and area 0 fall to the
		// minimum of 5.
		Assert.Equal(point, GetState.GetDemonPoint());
	}

	[Theory]
	[InlineData(5, false)]
	[InlineData(21, true)]
	public void GameOverAdWaitsTwentyMinutes(int minutesAgo, bool shown)
	{
		ToMain(3);
		Find(5, 30);
		Die();
		// The ad reward saves the run's find as ItemData2 and hides the button, so a second tap
		// throws.
		Play.Tap("ADController", "ShowAdMoviewButton");
		Assert.True(PlayerPrefs.HasKey("ItemData2"));
		Assert.False(Play.Get<GameOverWindow>().adMoviewButton.activeSelf);
		Assert.Throws<ArgumentException>(() => Play.Tap("ADController", "ShowAdMoviewButton"));	// paid once
		// Only a stamp more than twenty minutes old makes CheckGameOverAdButton true: 21 minutes
		// shows the button, 5 does not.
		PlayerPrefs.SetString("GameOverAdButtonTime", DateTime.Now.AddMinutes(-minutesAgo).ToString());
		Assert.Equal(shown, Play.Get<UnityAdsButton>().CheckGameOverAdButton());
	}
}
