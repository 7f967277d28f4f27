/*
 * Checks GetState's formulas without loading a scene. Each test sets the GlobalParam fields or
 * saves a rule reads, recomputes the expected value with its own arithmetic (Curve, the level and
 * multiplier formula, the grade multiplier), and compares it with GetState's answer. Fresh serves
 * rules that read no save, while tests of saves, lists and equipment call Play.Start for its
 * starting data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// GetState's rules (damage, enemy stats, items, saves, drops) through the game's own code.
public class GetStateTests
{
	// the statics as at launch, as Play.Start resets them (for rules that read no save)
	static void Fresh()
	{
		Play.ResetStatics();
		EngineHost.Seed(1);
	}

	/// <summary>
	/// atk³ / (atk² + def²), truncated. For 200 against 150 that is 8,000,000 / 62,500 = 128, and
	/// equal values give half the attack.
	/// </summary>
	static int Curve(int atk, int def) => (int)(Math.Pow(atk, 3) / (Math.Pow(atk, 2) + Math.Pow(def, 2)));

	// an item save (17 fields) from ItemData's base row
	static int[] Item(int id, int speed, int abirty, int value) =>
		new[] { id, ItemData.ItemDatas[id, 1], ItemData.ItemDatas[id, 2], ItemData.ItemDatas[id, 3], ItemData.ItemDatas[id, 4], speed, abirty, value, -1, -1, -1, -1, 0, 1, 0, 0, 0 };

	[Theory]
	[InlineData(false, 0, false)]	// 通常攻撃: playerATK
	[InlineData(true, 5, false)]	// スキル: skillATK
	[InlineData(true, 28, false)]	// スキル23/28: playerATK × SkillDatas[id,2]%
	[InlineData(false, 0, true)]	// デバッグ: 1億
	public void DamageFollowsTheCurve(bool skill, int skillID, bool debug)
	{
		Fresh();
		GlobalParam.playerATK = 200;
		GlobalParam.debugFlg[0] = debug;
		// Plain hits and skill 28 use playerATK 200, other skills use the skillATK of 300, both
		// against DEF 150: 128 or 27,000,000 / 112,500 = 240. Skill 28 then scales its 128 by
		// SkillDatas[28, 2] percent.
		int dmg = Curve(skill && skillID != 28 ? 300 : 200, 150);
		if (skillID == 28)
			dmg = (int)(dmg * PlayerData.SkillDatas[28, 2] / 100f);
		Assert.Equal(debug ? 100000000 : dmg, GetState.GetDamage(-3f, skill, skillID, 300, 150));
	}

	[Theory]
	[InlineData(100, 50)]
	[InlineData(1, 100)]	// 0 → 最低1
	public void EnemyDamageIsAtLeastOne(int enemyATK, int def)
	{
		Fresh();
		GlobalParam.playerDEF = def;
		// 100 against 50 gives 1,000,000 / 12,500 = 80. 1 against 100 gives 0 by the curve and
		// must be raised to 1.
		Assert.Equal(Math.Max(1, Curve(enemyATK, def)), GetState.GetEnemyDamage(enemyATK));
	}

	[Theory]
	[InlineData(1, 0, 0)]
	[InlineData(450, 3, 4)]	// 係数0.62止まり, レベルのエリアは300止まり, 桁あふれ
	public void EnemyStatsScaleWithTheArea(int area, int stage, int id)
	{
		Fresh();
		GlobalParam.AreaID = area;
		GlobalParam.AreaStageID = stage;
		int keisuu = GetState.GetLevelKeisuu(area);
		// Level is keisuu times 3 plus the area (capped at 300) times a factor that grows with
		// keisuu, truncated, plus the stage index. Each stat adds its level-scaled rise times
		// bairitsu to its base, then takes the enemy's column percent of it.
		int level = (int)(keisuu * (3 + (Math.Min(area, 300) * (0.002f + (keisuu * 0.0000007f))))) + stage;
		float bairitsu = Math.Max(0.62f, 1.5f - keisuu * 0.00001f);
		Func<int, int, int, int> stat = (b, up, col) => {
			int v = (int)((int)(b + (int)(up * Mathf.Pow(level, 1.35f) / 100f) * bairitsu) * EnemyData.EnemyDatas[id, col] / 100f);
			return v < 0 ? int.MaxValue : v;	// 桁あふれはMaxValue
		};
		// 1.5 − keisuu × 0.00001 reaches the 0.62 floor at keisuu 88,000. This asserts that area
		// 450 hits the floor and area 1 does not.
		Assert.Equal(area > 300, bairitsu == 0.62f);
		Assert.Equal(stat(10, 35, 13), GetState.GetEnemyATK(id));
		Assert.Equal(stat(10, 42, 14), GetState.GetEnemyDEF(id));
		Assert.Equal(stat(15, 73, 1), GetState.GetEnemyHP(id));
	}

	[Theory]
	[InlineData(0, 1)]	// 剣士の好きな武器(ItemDatas[0,8]==UnitDatas[0,6]): ATK+20%
	[InlineData(2, 30)]	// 違う武器; 速度0.35-0.30 → 0.1止まり
	public void ItemParamSumsTheEquippedItems(int weaponID, int ringSpeed)
	{
		Play.Start();	// 初期データ: 0番に武器, 1番に服
		int[] weapon = Item(weaponID, ItemData.ItemDatas[weaponID, 5], 25, 10);	// 攻撃範囲+10%
		GetState.SetItemData(weapon, 0);
		PlayerPrefs.SetInt("EpuipeMaterial_2", GetState.SetItemData(Item(44, ringSpeed, 8, 7), -1));
		GetState.GetItemParam(-1, -1);
		int[] cloth = GetState.ItemDatas(1);
		bool liked = ItemData.ItemDatas[weaponID, 8] == PlayerData.UnitDatas[0, 6];
		float range = weapon[4] / 100f;
		// A weapon whose type matches the unit's liked type adds a truncated 20% on top: 15 ATK
		// becomes 18.
		Assert.Equal(weapon[1] + (liked ? (int)(weapon[1] * 0.2f) : 0), GlobalParam.itemAddATK);
		Assert.Equal(cloth[2], GlobalParam.itemAddDEF);
		Assert.Equal(cloth[3] + ItemData.ItemDatas[44, 3], GlobalParam.itemAddHP);
		Assert.Equal(7, GlobalParam.abirty[8]);
		Assert.Equal(weaponID, GlobalParam.WeaponItemID);
		Assert.Equal(range + range * 10 / 100f, GlobalParam.attackRage);
		// Speed is the weapon's minus the ring's, in hundredths, never below 0.1.
		Assert.Equal(Math.Max(0.1f, weapon[5] / 100f - ringSpeed / 100f), GlobalParam.attackSpeed, 5);
		// 装備画面の比較: 0番の代わりに服(インデックス1)を当てる
		GetState.GetItemParam(1, 0);
		// Passing 1 and 0 puts the clothes into slot 0. DEF then counts them twice, and the
		// weapon's range no longer applies.
		Assert.Equal(60, GlobalParam.WeaponItemID);
		Assert.Equal(2 * cloth[2], GlobalParam.itemAddDEF);
		Assert.Equal(0f, GlobalParam.attackRage);	// 前の武器の範囲は残らない
	}

	[Theory]
	[InlineData(false, 3)]	// 装備: ATK/DEF +1, HP +4
	[InlineData(true, 9)]	// スキル: [2]だけ
	public void GradeUpRaisesThePositiveValues(bool skill, int count)
	{
		float bairitsu = 1.06f + count * 0.002f;
		// The multiplier is 1.06 + 0.002 per count: 1.066 for 3 and 1.078 for 9. Equipment scales
		// fields 1 and 2 and adds 1 (10 → 11, 15 → 16), skills scale field 2 only (15 → 16), and
		// zeros stay 0.
		int[] want = skill ? new[] { 0, 10, (int)(15 * bairitsu), 0 } : new[] { 0, (int)(10 * bairitsu + 1), (int)(15 * bairitsu + 1), 0 };
		Assert.Equal(want, GetState.GetItemGreadNum(new[] { 0, 10, 15, 0 }, count, skill));
	}

	[Theory]
	[InlineData("ItemData")]
	[InlineData("SkillData")]
	public void SavesReadBackAtTheFirstFreeIndex(string key)
	{
		Play.Start();
		Func<int[], int, int> set = key == "ItemData" ? GetState.SetItemData : GetState.SetSkillData;
		Func<int, int[]> read = key == "ItemData" ? GetState.ItemDatas : GetState.SkillIndexData;
		int[] data = { 20, 3, 80, 0, 0, 0, 8, 5, -1, -1, -1, -1, 2, 1, 0, 0, 4 };
		PlayerPrefs.DeleteKey(key + "0");
		// Deleting index 0 makes it the first free index, so the save lands there and reads back
		// unchanged.
		Assert.Equal(0, set(data, -1));
		Assert.Equal(data, read(0));
		int last = 0;
		for (int i = 0; i < GlobalParam.haveMaxItemNum; i++)
			last = set(data, -1);
		// haveMaxItemNum more saves fill every index from 1 to the maximum minus 1; the last call
		// finds none free and returns -1, writing no key at the maximum.
		Assert.Equal(-1, last);	// 満杯
		Assert.True(PlayerPrefs.HasKey(key + (GlobalParam.haveMaxItemNum - 1)));
		Assert.False(PlayerPrefs.HasKey(key + GlobalParam.haveMaxItemNum));
	}

	[Fact]
	public void ListsLeaveOutTheEquipped()
	{
		Play.Start();	// 装備中: アイテム0(武器),1(服), スキル0
		int ring = GetState.SetItemData(Item(44, 1, -1, 0), -1);
		int sword = GetState.SetItemData(Item(4, 24, -1, 0), -1);
		Func<int[]> items = () => GetState.haveMaterialDataList.Select(m => m.dataIndex).ToArray();
		// The starting weapon and clothes are equipped and left out, so only the ring matches the
		// type asked for. haveItemNum counts all four saves.
		GetState.GetMaterialDataList(5, false);	// 5 → 2(装飾品)
		Assert.Equal(new[] { ring }, items());
		Assert.Equal(4, GlobalParam.haveItemNum);
		GetState.GetMaterialDataList(-1, false);
		Assert.Equal(new[] { ring, sword }, items());
		GetState.GetMaterialDataList(0, true);	// 強化画面は装備中も
		// With true, equipped items are listed too: index 0 joins the sword, while the ring and
		// the clothes fall outside the type.
		Assert.Equal(new[] { 0, sword }, items());

		int[] skill = { 3, 0, 40, 0, 0, 0, 0, 0, 0, 0, 0, 1200, 0, 0, 0, 0, 1 };
		PlayerPrefs.SetInt("EquipeSkill_1", GetState.SetSkillData(skill, -1));
		int free = GetState.SetSkillData(skill, -1);
		Func<int[]> skills = () => GetState.haveSkillDataList.Select(s => s.dataIndex).ToArray();
		GetState.GetSkillDataList(0);
		Assert.Equal(new[] { free }, skills());
		// The starting skill plus the two new ones make 3, and the equipped one is left out of the
		// list.
		Assert.Equal(3, GlobalParam.haveSkillNum);
		GetState.GetSkillDataList(-1);	// 入れ替え: 1番目の枠だけ除く
		Assert.Equal(new[] { 1, free }, skills());
	}

	[Theory]
	[InlineData(0, 0, 0)]	// 最初は開始0の行だけ
	[InlineData(54, 8, 54)]	// 開始0の行: min(100+10*54,300) - 10*(54-24) = 0 で外れる
	public void DropsComeFromTheRowsStartedAndNotRunOut(int mission, int minStart, int maxStart)
	{
		Fresh();
		var want = new SortedSet<int>();
		for (int j = 0; j < ItemData.ItemDropPar.GetLength(0); j++)
			if (ItemData.ItemDropPar[j, 1] >= minStart && ItemData.ItemDropPar[j, 1] <= maxStart)
				want.Add(ItemData.ItemDropPar[j, 0]);
		var got = new SortedSet<int>();
		// 3000 draws must produce every ID whose start column lies in the range at least once, and
		// no other ID.
		for (int i = 0; i < 3000; i++)
			got.Add(GetDoropItem.DropItemCheck(mission, 0));
		Assert.Equal(want, got);
	}

	[Theory]
	[InlineData(300, 10)]
	[InlineData(9000, 0)]	// 10000止まり
	public void DropRateAddsTheAbility(int add, int abirty8)
	{
		Fresh();
		GlobalParam.abirty[8] = abirty8;
		float par = GlobalParam.defaltDropPar + add;
		// The ability adds its percent of the base plus the add, truncated, capped at 10000. A
		// base of 1500 with 10% gives 1650.
		Assert.Equal(Math.Min(10000, par + (int)(par * abirty8 / 100f)), GetState.GetDropPar(add));
	}

	[Theory]
	[InlineData(10000, false, true)]
	[InlineData(0, false, false)]
	[InlineData(0, true, true)]	// デバッグ: 必ず落とす
	public void MaterialDropsByTheRate(int par, bool debug, bool drops)
	{
		Fresh();
		GlobalParam.dropAddPar = par - GlobalParam.defaltDropPar;
		GlobalParam.debugFlg[2] = debug;
		// 200 draws make a chance pass at a rate of 0 unlikely; the debug flag must force a drop
		// every time.
		for (int i = 0; i < 200; i++)
			Assert.Equal(drops, GetState.CheckMaterialDrop());
	}
}
