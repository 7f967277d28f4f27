// The town (save install, floor select, treasure box, shop, blood altar, tutorial, help, ads, debug menu),
// played through the Home scene as the start builds it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// First throws if no object has the name. activeInHierarchy also reports false when a parent
	/// is hidden.
	/// </summary>
	static bool Active(string name) => EngineHost.SceneObjects.First(g => g.name == name).activeInHierarchy;

	/// <summary>
	/// A treasure box is on the field when any object carries DestroyObj.
	/// </summary>
	static bool Box() => EngineHost.SceneObjects.Any(g => g.GetComponent<DestroyObj>() != null);

	// Play.Start, then the given prefs and Home loaded again, as a player coming back to town.
	static void StartWith(params (string key, int value)[] prefs)
	{
		Play.Start();
		foreach (var p in prefs)
		{
			PlayerPrefs.SetInt(p.key, p.value);
		}
		// Home is loaded again after the prefs are written, so the scene starts up reading them.
		Play.Load("Home");
	}

	[Fact]
	public void FirstStartInstallsTheSaveAndCountsGoldAndBlood()
	{
		Play.Start();
		Assert.Equal(1, PlayerPrefs.GetInt("GameDataInstance"));
		// Skill save 0 is installed as a colon-joined 17-field string.
		Assert.Equal("33:0:15:0:0:0:0:0:0:0:0:1200:0:0:0:0:1:", PlayerPrefs.GetString("SkillData0"));
		PlayerPrefs.SetInt("Gem", 500);
		PlayerPrefs.SetInt("HaveDemonPower", 30);
		Play.Load("Home");
		Assert.Contains("GoldCounter/goldText: 500", Play.Texts());
		Assert.Contains("BloodCounter/goldText: 30", Play.Texts());
		// Only indexes 0 and 1 of the item save exist after install.
		Assert.False(PlayerPrefs.HasKey("ItemData2"));
		Play.NoErrors();
	}

	[Fact]
	public void FloorSelectListsTwoAboveTheLastClearAndNoReopensIt()
	{
		StartWith(("LastClearArea", 3));
		GlobalParam.AreaStageID = 1;	// the last run stopped at its stage 2
		Play.Tap("DungeonControoler", "OpenDungeonWindow");
		Assert.Contains("5階", Play.Texts());
		Assert.DoesNotContain("6階", Play.Texts());
		Play.Tap("DungeonPlate#1", "GameStartButton");
		Assert.Contains("4 - 1", Play.Texts());
		Play.Tap("YesNoButtonControoler", "Button2");
		Assert.True(Active("DungeonWindow"));
		Play.Tap("DungeonPlate#1", "GameStartButton");
		Play.Tap("YesNoButtonControoler", "Button1");
		Play.Wait(3);
		Assert.Equal("Main", EngineHost.ActiveScene);
		Assert.Equal(3, GlobalParam.AreaID);
		// The run enters AreaID 3, shown as floor 4. The HUD shows stage 1 even though AreaStageID
		// was set to stage 2 above.
		Assert.Contains("nanidoText: フロア 4 / ステージ 1", Play.Texts());
		Play.NoErrors();
	}

	[Fact]
	public void TreasureBoxLandsAndGivesASkillOrAnItem()
	{
		// Gem of exactly 100 is enough for one box. Flag 6 set to 1 keeps the tutorial for that
		// topic from showing first.
		StartWith(("Gem", 100), ("TrainingTyutorealFlg6", 1));
		Play.Tap("HomeControoler", "OpenGetSkillWindow");
		Assert.Contains("金の宝箱を開けますか", Play.Texts());
		Play.Tap("YesNoButtonControoler", "Button1");
		Assert.Equal(0, PlayerPrefs.GetInt("Gem"));
		Assert.False(Active("meinMenuButton"));
		Play.Wait(1);
		Play.Touch("DestroyObj", "Ground");
		Assert.Contains("を手に入れた！", Play.Texts());
		// The box gives exactly one reward: either a skill at index 1 or an item at index 2, never
		// both.
		Assert.True(PlayerPrefs.HasKey("SkillData1") ^ PlayerPrefs.HasKey("ItemData2"));
		Assert.False(Box());
		Play.Wait(3);
		Assert.True(Active("meinMenuButton"));
		Play.NoErrors();
	}

	[Theory]
	[InlineData(2, 0, false, null, 0)]
	[InlineData(0, 99, false, "ゴールドが足りません", 99)]
	[InlineData(0, 100, true, "装備品かスキルがいっぱいです", 100)]
	public void TreasureBoxTakesATicketOrGoldAndAFreeSlot(int tickets, int gem, bool full, string alert, int gemLeft)
	{
		StartWith(("ParkGatyaTcikets", tickets), ("Gem", gem), ("TrainingTyutorealFlg6", 1));
		// When full is set, every item index is filled, so no slot is free for the reward.
		for (int i = 0; full && i < GlobalParam.haveMaxItemNum; i++)
		{
			PlayerPrefs.SetString("ItemData" + i, "0:5:0:0:100:24:-1:-1:-1:-1:-1:-1:0:1:0:0:");
		}
		Play.Tap("HomeControoler", "OpenGetSkillWindow");
		Play.Tap("YesNoButtonControoler", "Button1");
		// With tickets, one ticket is spent and Gem is untouched. In both refused cases Gem stays
		// as it was, so gold is never taken before the slot check.
		Assert.Equal(gemLeft, PlayerPrefs.GetInt("Gem"));
		Assert.Equal(alert != null, Active("arrartWindow"));
		Assert.Equal(alert == null, Box());
		if (alert != null)
		{
			Assert.Contains(alert, Play.Texts());
		}
		else
		{
			Assert.Equal(tickets - 1, PlayerPrefs.GetInt("ParkGatyaTcikets"));
			// The badge shows the tickets left: 2 − 1 = 1.
			Assert.Equal("1", Play.Get<HomeControoler>().bageText[0].text);
		}
	}

	[Fact]
	public void ShopSellsTheStonesAndPotions()
	{
		StartWith(("Gem", 2000));
		for (int i = 0; i < 5; i++)
		{
			Play.Tap("SpecialItemPlate#" + i, "ByuButton");
		}
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { "KyoukaItem_0", "KyoukaItem_1", "KyoukaItem_2", "HealItem_0", "HealItem_1" }.Select(PlayerPrefs.GetInt));
		// Five buys cost 2000 − 400 = 1600 in all, and each of the five counters goes from 0 to 1.
		Assert.Equal(400, PlayerPrefs.GetInt("Gem"));
		Assert.Contains("購入しました！", Play.Texts());
		Assert.Contains("healItemNum1: x1", Play.Texts());
		Play.NoErrors();
	}

	[Theory]
	[InlineData(49, 0)]
	[InlineData(1000, 99)]
	public void ShopRefusesShortGoldOrNinetyNineHeld(int gem, int held)
	{
		StartWith(("Gem", gem), ("HealItem_0", held));
		Play.Tap("SpecialItemPlate#3", "ByuButton");
		// Both short gold and 99 potions already held show the same message and change neither
		// pref.
		Assert.Contains("ゴールドが足りません！", Play.Texts());
		Assert.Equal(gem, PlayerPrefs.GetInt("Gem"));
		Assert.Equal(held, PlayerPrefs.GetInt("HealItem_0"));
	}

	[Fact]
	public void BloodAltarBuysALevelAndTheCostRises()
	{
		StartWith(("HaveDemonPower", 200));
		Play.Tap("DemonsBonusWindow", "OpenWindow");
		// Plate 2 costs 50 at level 0. Buying it takes 200 to 150 in both the pref and
		// GlobalParam.HaveDemonsPower, and the next level costs 100.
		Assert.Contains("DemonsBonusPlate2/text2: 50", Play.Texts());
		Play.Tap("DemonsBonusPlate#2", "Button");
		Assert.Contains("鞄の加護を強化しますか", Play.Texts());
		Play.Tap("YesNoButtonControoler", "Button1");
		Assert.Equal(1, PlayerPrefs.GetInt("DemonPower2"));
		Assert.Equal(150, PlayerPrefs.GetInt("HaveDemonPower"));
		Assert.Equal(150, GlobalParam.HaveDemonsPower);
		Assert.True(Active("demonPowerUpEff"));
		Assert.False(Active("YesNoWindow"));
		Play.Tap("DemonsBonusWindow", "OpenWindow");
		Assert.Contains("DemonsBonusPlate2/text2: 100", Play.Texts());
		Assert.Contains("DemonsBonusPlate2/text3: 1/10", Play.Texts());
		Play.NoErrors();
	}

	[Fact]
	public void BloodAltarRefusesShortPointsAndStopsAtTheMaximum()
	{
		StartWith(("HaveDemonPower", 99), ("DemonPower0", 5));
		Play.Tap("DemonsBonusWindow", "OpenWindow");
		DemonsBonusPlate max = Play.Get<DemonsBonusPlate>(0);
		// DemonPower0 at 5 is the top for plate 0: its button is disabled and its cost shows "-".
		Assert.False(max.button.enabled);
		Assert.Equal("-", max.text[2].text);
		Play.Tap("DemonsBonusPlate#7", "Button");
		Play.Tap("YesNoButtonControoler", "Button1");
		Assert.Contains("ブラッドポイントが足りません", Play.Texts());
		Assert.Equal(0, PlayerPrefs.GetInt("DemonPower7"));
		Assert.Equal(99, PlayerPrefs.GetInt("HaveDemonPower"));
	}

	[Fact]
	public void TutorialPagesThroughATopicAndOpensItsWindow()
	{
		Play.Start();
		Assert.Contains("天下一無双会が開かれている", Play.Texts());
		Play.Tap("TyutorealControoler", "OKButton");
		// With AreaPlus 6 the smithy is still locked and only its notice shows. After one more
		// AreaPlus the tutorial runs instead of the window.
		Play.Tap("bugScpiot", "AreaPlus", 6);
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 0);
		Assert.Contains("鍛冶屋はフロア8まで", Play.Texts());
		Play.Tap("bugScpiot", "AreaPlus", 1);
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 0);
		Assert.Contains("鍛冶屋では", Play.Texts());
		Assert.False(Active("KyoukaWindow"));
		Play.Tap("TyutorealControoler", "NextButton");
		Play.Tap("TyutorealControoler", "NextButton");
		Assert.Contains("強化石は敵がドロップしますが", Play.Texts());
		Play.Tap("TyutorealControoler", "BackButton");
		Assert.Contains("強化石</color>が必要になります", Play.Texts());
		Play.Tap("TyutorealControoler", "OKButton");
		// OK on the last page writes flag 7 and opens the KyoukaWindow. Opening the other tab
		// afterwards shows no tutorial text.
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg7"));
		Assert.False(Active("textWindow"));
		Assert.True(Active("KyoukaWindow"));
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 1);
		Assert.False(Active("textWindow"));
		Assert.True(Active("SkillWindow"));
		Play.NoErrors();
	}

	[Theory]
	[InlineData(6, "YesNoWindow")]
	[InlineData(10, "WeaponLevelUpWindow")]
	[InlineData(18, "rankerWindow")]
	public void TutorialTopicSetsItsFlagAndFollowUp(int topic, string window)
	{
		Play.Start();
		Play.Tap("TyutorealControoler", "OKButton");
		Play.Tap("bugScpiot", "AreaPlus", 4);
		// CallShowText opens the given topic directly. OK must write its flag and open its
		// follow-up window.
		Play.Tap("TyutorealControoler", "CallShowText", topic);
		Play.Tap("TyutorealControoler", "OKButton");
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg" + topic));
		Assert.True(Active(window));
		Play.Wait(1.5f);
		// 1.5 s later, windowOpenFlg[0] must be cleared.
		Assert.False(GlobalParam.windowOpenFlg[0]);
		Play.NoErrors();
	}

	[Fact]
	public void HelpShowsItsTopic()
	{
		Play.Start();
		Play.Tap("TyutorealControoler", "OKButton");
		Play.Tap("HelpButton", "Button");
		Assert.Contains("titletText: 装備品について", Play.Texts());
		Assert.Contains("塔で装備品を見つけたら", Play.Texts());
	}

	[Fact]
	public void TownAdsInterstitialEveryFifthVisitAndRewardVideo()
	{
		Play.Start();
		List<string> log = new List<string>();
		EngineHost.Log = log.Add;
		// The reward button adds 200 Gem and hides its button.
		Play.Tap("ADController", "ShowAdMoviewButton");
		Assert.Equal(200, PlayerPrefs.GetInt("Gem"));
		Assert.Contains("200ゴールド獲得しました！", Play.Texts());
		Assert.False(Play.Get<ADController>().adMovieButton[0].activeSelf);
		// With the Home load from Play.Start, four more loads make five visits. Exactly one
		// interstitial must be logged, and ADCount must start over at 0.
		for (int i = 0; i < 4; i++)
		{
			Play.Load("Home");
		}
		Assert.Single(log, "GoogleMobileAd: interstitial");
		Assert.Equal(0, PlayerPrefs.GetInt("ADCount"));
		Play.NoErrors();
	}

	[Theory]
	[InlineData(ShowResult.Skipped, false, 0, 0, "動画の読み込みに失敗しました")]
	[InlineData(ShowResult.Finished, true, 100, 2, "報酬が3倍になりました！")]
	public void RewardVideoResults(ShowResult result, bool loginBonus, int gem, int tickets, string alert)
	{
		Play.Start();
		GlobalParam.loginAdButton = loginBonus;
		Advertisement.NextResult = result;
		try
		{
			Play.Tap("ADController", "ShowAdMoviewButton");
		}
		finally
		{
			// NextResult is restored even if the tap throws, so later tests get Finished.
			Advertisement.NextResult = ShowResult.Finished;
		}
		Assert.Contains(alert, Play.Texts());
		Assert.Equal(gem, PlayerPrefs.GetInt("Gem"));
		Assert.Equal(tickets, PlayerPrefs.GetInt("ParkGatyaTcikets"));
		Assert.False(GlobalParam.windowOpenFlg[1]);
	}

	[Theory]
	[InlineData(5, false)]
	[InlineData(10, true)]
	public void RewardButtonWaitsEightMinutes(int minutesAgo, bool shown)
	{
		Play.Start();
		// The button hides 5 minutes after the stored time and shows after 10.
		PlayerPrefs.SetString("AdButtonTime", DateTime.Now.AddMinutes(-minutesAgo).ToString());
		Play.Load("Home");
		Assert.Equal(shown, Play.Get<ADController>().adMovieButton[1].activeSelf);
	}

	[Fact]
	public void DebugMenuButtons()
	{
		Play.Start();
		Play.Tap("bugScpiot", "DebugWindow");
		Assert.True(Active("debugWindow"));
		Play.Tap("bugScpiot", "AddGold");
		Play.Tap("bugScpiot", "DemonPower");
		Play.Tap("bugScpiot", "BattleDebug", 2);
		Play.Tap("bugScpiot", "AreaPlus", 5);
		Play.Tap("bugScpiot", "Level", 2);
		Assert.Equal(1000, PlayerPrefs.GetInt("Gem"));
		Assert.True(GlobalParam.debugFlg[2]);
		Assert.Contains("text2: ON", Play.Texts());
		Assert.Contains("エリア 5 : pt 1", Play.Texts());
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.Contains("レベル 2", Play.Texts());
		Play.Tap("bugScpiot", "DetaReset");
		Assert.False(PlayerPrefs.HasKey("Gem"));
		// DetaReset deletes the prefs, then installs the save again, so GameDataInstance is back
		// to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("GameDataInstance"));
		Play.NoErrors();
	}
}
