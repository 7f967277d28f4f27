/*
 * Exercises the town's equipment menus by writing item and skill records straight into the save
 * through GetState.SetItemData and SetSkillData. It then opens windows with Play.Tap and checks
 * both the shown texts and the colon-separated PlayerPrefs strings the records are saved as. The
 * two arrays are templates that tests clone before changing a field, so one test's edit never
 * reaches another. Field reads a single number back out of such a saved string by its position.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The equipment screen, items, skills, blacksmith, job change and abilities.
public class EquipTests
{
	/// <summary>
	/// Seventeen values in the order SetItemData saves them. Position 0 picks the item, position 1
	/// rises with an upgrade and position 16 is the plus count, as the blacksmith tests read them.
	/// </summary>
	static readonly int[] longSword = { 4, 12, 0, 0, 100, 24, -1, -1, -1, -1, -1, -1, 1, 2, 0, 0, 0 };
	/// <summary>
	/// Position 0 picks the skill (3 is shown as ファイアボール). An upgrade raises position 1 from 0 to 1
	/// and position 2 from 40 to 42.
	/// </summary>
	static readonly int[] fireball = { 3, 0, 40, 100, 0, 0, 60, 20, 30, 2, 0, 1200, 0, 80, 1, 0, 2 };

	static int Field(string key, int i)
	{
		// A record with fewer fields than i + 1 throws IndexOutOfRangeException here and fails the
		// test.
		return int.Parse(PlayerPrefs.GetString(key).Split(':')[i]);
	}

	// The town with these tutorial topics already seen, as a player has them.
	static void Town(params int[] tyutoreal)
	{
		Play.Start();
		// Unlike ToMain in EndTests, no tutorial is marked unless it is passed in.
		foreach (int t in tyutoreal)
		{
			PlayerPrefs.SetInt("TrainingTyutorealFlg" + t, 1);
		}
	}

	[Fact]
	public void EquipmentScreenShowsStatsItemsAndOwnSkill()
	{
		Town(10);
		Play.Tap("HomeControoler", "OpenWeaponLevelWindow", 1);
		string texts = Play.Texts();
		Play.NoErrors();
		Assert.Contains("paramText0: 剣士", texts);
		Assert.Contains("materialNameText0: Lv.1 / ショートソード", texts);
		Assert.Contains("skillNameText1: 未装備", texts);
		Assert.Contains("UniqSkillText1: HPを15%回復", texts);
	}

	[Fact]
	public void ItemChangeAsksWithStatComparisonNoGoesBackYesEquips()
	{
		Town(10);
		// The index returned for the new record is what EpuipeMaterial_0 must hold after Yes.
		int index = GetState.SetItemData((int[])longSword.Clone(), -1);
		Play.Tap("HomeControoler", "OpenWeaponLevelWindow", 1);
		Play.Tap("WeaponLevelUpWindow", "MaterialChangeButton", 0);
		Assert.Contains("MaterialPlate(Clone)/text0: Lv.2 ロングソード", Play.Texts());
		Play.Tap("MaterialPlate", "Button");
		Assert.Contains("Lv.2 ロングソード を装備しますか？", Play.Texts());
		// No closes only the question: the list stays open and slot 0 keeps index 0, the starting
		// short sword.
		Play.Tap("EpuipeYesNoWindow", "NoButton");
		Assert.True(Play.Get<MaterialWindow>().gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("EpuipeMaterial_0"));
		Play.Tap("MaterialPlate", "Button");
		Play.Tap("EpuipeYesNoWindow", "YesButton");
		Play.NoErrors();
		Assert.Equal(index, PlayerPrefs.GetInt("EpuipeMaterial_0"));
		Assert.Contains("materialNameText0: Lv.2 / ロングソード", Play.Texts());
	}

	[Fact]
	public void AnItemForAnEmptySlotComparesWithItsOwnStats()
	{
		Play.Start();
		GetState.SetItemData(new[] { 42, 2, 0, 0, 0, 0, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0, 0 }, -1);
		Play.Tap("WeaponLevelUpWindow", "MaterialChangeButton", 2);
		Play.Tap("MaterialPlate", "Button");
		Play.NoErrors();
		Assert.Contains("Lv.1 銅の指輪 を装備しますか？", Play.Texts());
		// The slot is empty, so the bracketed difference is the ring's own 2 from position 1.
		Assert.Equal("18 (<color=#00ee88>+2</color>)", Play.Get<EpuipeYesNoWindow>().paramText[0].text);
	}

	[Fact]
	public void SkillEquipsIntoTheSlotAndIsRemoved()
	{
		Play.Start();
		int index = GetState.SetSkillData((int[])fireball.Clone(), -1);
		Play.Tap("HomeControoler", "OpenSkillSetWindow", 1);
		Play.Tap("WeaponLevelUpWindow", "SetSkillButton", 1);
		Play.Tap("MaterialPlate", "Button");
		Assert.Equal(index, PlayerPrefs.GetInt("EquipeSkill_1"));
		Assert.Contains("skillNameText1: Lv.2 ファイアボール", Play.Texts());
		// Tapping the filled slot lists the equipped skill first, and picking it empties the slot
		// back to -1.
		Play.Tap("WeaponLevelUpWindow", "SetSkillButton", 1);
		Assert.Contains("equipSkillPlate/text0: ファイアボール", Play.Texts());
		Play.Tap("MaterialPlate", "Button");
		Play.NoErrors();
		Assert.Equal(-1, PlayerPrefs.GetInt("EquipeSkill_1"));
		Assert.Contains("skillNameText1: 未装備", Play.Texts());
	}

	[Fact]
	public void TheSameSkillTwiceIsRefused()
	{
		Play.Start();
		int[] firstAid = (int[])fireball.Clone();
		// Only position 0 changes, to 33; the refusal leaves EquipeSkill_1 at -1.
		firstAid[0] = 33;
		GetState.SetSkillData(firstAid, -1);
		Play.Tap("WeaponLevelUpWindow", "SetSkillButton", 1);
		Play.Tap("MaterialPlate", "Button");
		Assert.Equal(-1, PlayerPrefs.GetInt("EquipeSkill_1"));
		Assert.Contains("同じ種類のスキルは２つ以上装備できません", Play.Texts());
	}

	[Fact]
	public void SortThenSellModeSellsForThePlatePrice()
	{
		Play.Start();
		int index = GetState.SetSkillData((int[])fireball.Clone(), -1);
		Play.Tap("WeaponLevelUpWindow", "SetSkillButton", 1);
		Play.Tap("SkillWindow", "SortButton");
		Assert.Contains("sortText: レアリティ:低い順", Play.Texts());
		Play.Tap("SkillWindow", "WindowModeChangeButton");
		// rarity 1: 1 * 1 * 10 + 5
		Assert.Contains("buttonText1: 15", Play.Texts());
		Play.Tap("MaterialPlate", "Button");
		Play.NoErrors();
		// Gem ends at exactly the plate price, and the sold record's key is deleted rather than
		// blanked.
		Assert.Equal(15, PlayerPrefs.GetInt("Gem"));
		Assert.False(PlayerPrefs.HasKey("SkillData" + index));
	}

	[Fact]
	public void BlacksmithUpgradesAnItemAndASkillWithAStone()
	{
		Town(7);
		Play.Tap("bugScpiot", "AreaPlus", 7);
		int skill = GetState.SetSkillData((int[])fireball.Clone(), -1);
		// Two stones of kind 0, one for each upgrade below, so the count ends at 0.
		PlayerPrefs.SetInt("KyoukaItem_0", 2);
		// OpenKyoukaWindow takes 0 for the item list and 1 for the skill list.
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 0);
		Play.Tap("MaterialPlate", "Button");
		Assert.Contains("Lv.1 ショートソード を強化しますか？", Play.Texts());
		Play.Tap("EpuipeYesNoWindow", "YesButton");
		// One upgrade on the short sword: the plus count goes from 0 to 1 and position 1 reaches
		// 6.
		Assert.Equal(1, Field("ItemData0", 16));
		Assert.Equal(6, Field("ItemData0", 1));
		Assert.Contains("text0: Lv.1 ショートソード+1", Play.Texts());
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 1);
		Play.Tap("MaterialPlate", "Button");
		Play.Tap("EpuipeYesNoWindow", "YesButton");
		Play.NoErrors();
		Assert.Equal(1, Field("SkillData" + skill, 1));
		Assert.Equal(42, Field("SkillData" + skill, 2));
		Assert.Equal(0, PlayerPrefs.GetInt("KyoukaItem_0"));
		Assert.Contains("kyoukaItemNum0: x0", Play.Texts());
	}

	[Fact]
	public void BlacksmithTakesASkillPastTheItemList()
	{
		Town(7);
		Play.Tap("bugScpiot", "AreaPlus", 7);
		// Three fireballs give the skill list a third plate, #2, and its confirm text must name
		// the fireball record.
		for (int i = 0; i < 3; i++)
		{
			GetState.SetSkillData((int[])fireball.Clone(), -1);
		}
		PlayerPrefs.SetInt("KyoukaItem_0", 1);
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 1);
		Play.Tap("MaterialPlate#2", "Button");
		Play.NoErrors();
		Assert.Contains("Lv.2 ファイアボール を強化しますか？", Play.Texts());
	}

	[Theory]
	[InlineData(9, 2, "これ以上強化できません")]
	[InlineData(3, 0, "強化石の欠片が必要です")]
	[InlineData(6, 1, " / 強化石が必要です")]
	[InlineData(8, 2, "上質な強化石が必要です")]
	public void UpgradeLimitAndMissingStoneAlerts(int plus, int otherStone, string alert)
	{
		Town(7);
		Play.Tap("bugScpiot", "AreaPlus", 7);
		// The stone of kind otherStone is emptied and the next kind gets 5. For plus 6, stone 1 is
		// empty and stone 2 is full, so only the needed kind is missing; plus 3 needs kind 0, plus
		// 8 needs kind 2, and plus 9 is refused whatever the stones.
		PlayerPrefs.SetInt("KyoukaItem_" + otherStone, 0);
		PlayerPrefs.SetInt("KyoukaItem_" + (otherStone + 1) % 3, 5);
		int[] sword = (int[])longSword.Clone();
		sword[16] = plus;
		int index = GetState.SetItemData(sword, -1);
		Play.Tap("HomeControoler", "OpenKyoukaWindow", 0);
		Play.Tap("MaterialPlate#2", "Button");
		Assert.Contains(alert, Play.Texts());
		Assert.False(Play.Get<EpuipeYesNoWindow>().gameObject.activeSelf);
		Assert.Equal(plus, Field("ItemData" + index, 16));
	}

	[Fact]
	public void JobChangeWritesItsOwnSkillAndGoesHome()
	{
		Town(9, 10);
		// PlayerLevel_1 is the key the last ability writes (see TheLastAbilityUnlocksTheNextJob);
		// with it set, plate #1 offers the knight.
		PlayerPrefs.SetInt("PlayerLevel_1", 0);
		Play.Tap("HomeControoler", "OpenUnitChangeWindow");
		Play.Tap("UnitChoicePlate#1", "Button");
		Assert.Contains("キャラクターを騎士に変更しますか？", Play.Texts());
		Play.Tap("YesNoButtonControoler", "Button1");
		Play.Wait(3);
		Play.NoErrors();
		Assert.Equal(1, PlayerPrefs.GetInt("NowUnitID"));
		// SkillData0 is rewritten to start with 4, the knight's own skill, shown afterwards as
		// パワーアップ.
		Assert.StartsWith("4:", PlayerPrefs.GetString("SkillData0"));
		Play.Tap("HomeControoler", "OpenWeaponLevelWindow", 1);
		Assert.Contains("UniqSkillText0: パワーアップ", Play.Texts());
	}

	[Fact]
	public void AbilityIsLearnedForItsPointsInOrder()
	{
		Town(10);
		Play.Tap("HomeControoler", "OpenWeaponLevelWindow", 1);
		Play.Tap("WeaponLevelUpWindow", "ShowUnitAbirty");
		// Closing without points still clears windowOpenFlg[1].
		Play.Tap("UnitAbrityWindow", "CloseWindow");	// ポイントがなくても閉じられる
		Assert.False(GlobalParam.windowOpenFlg[1]);
		Play.Tap("bugScpiot", "DemonPower");
		Play.Tap("bugScpiot", "DemonPower");
		Play.Tap("WeaponLevelUpWindow", "ShowUnitAbirty");
		Play.Tap("UnitAbrityPlate", "Button");
		Assert.Contains("<color=#ffee88>1</color>使って", Play.Texts());
		Play.Tap("YesNoButtonControoler", "Button1");
		Play.NoErrors();
		Assert.Equal(1, PlayerPrefs.GetInt("UnitAbirtyClear0"));
		// The first ability costs 1 and leaves 1 point; the second below costs 1 and leaves 0.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.Equal(5, GlobalParam.abirty[18]);
		Assert.Equal("習得ずみ", Play.Get<UnitAbrityPlate>(0).text[0].text);
		// the next one costs 1 and is open; the third waits for the second
		Assert.True(Play.Get<UnitAbrityPlate>(1).button.GetComponent<Button>().enabled);
		Assert.False(Play.Get<UnitAbrityPlate>(2).button.GetComponent<Button>().enabled);
		Play.Tap("UnitAbrityPlate#1", "Button");
		Play.Tap("YesNoButtonControoler", "Button1");
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.Equal("ポイント\n不足", Play.Get<UnitAbrityPlate>(2).button.GetComponentInChildren<Text>().text);
		// A disabled button can't be tapped, so Play.Tap throws.
		Assert.Throws<System.ArgumentException>(() => Play.Tap("UnitAbrityPlate#2", "Button"));	// 押せないボタン
	}

	[Fact]
	public void TheLastAbilityUnlocksTheNextJob()
	{
		Play.Start();
		for (int i = 0; i < 20; i++)
		{
			PlayerPrefs.SetInt("UnitAbirtyClear" + i, 1);
		}
		// 10 points go in and 0 come out, so the 21st ability, plate #20, costs exactly 10.
		PlayerPrefs.SetInt("UnlockPoint", 10);
		Play.Tap("WeaponLevelUpWindow", "ShowUnitAbirty");
		Assert.Contains("騎士にジョブチェンジできるようになる", Play.Texts());
		Play.Tap("UnitAbrityPlate#20", "Button");
		Play.Tap("YesNoButtonControoler", "Button1");
		Play.NoErrors();
		Assert.Equal(1, PlayerPrefs.GetInt("addUnitNum"));
		Assert.True(PlayerPrefs.HasKey("PlayerLevel_1"));
		Assert.True(Play.Get<UnitListWindow>().gameObject.activeSelf);
		Assert.Contains("text2: 21 / 21", Play.Texts());
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockPoint"));
	}
}
