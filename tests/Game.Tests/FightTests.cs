/*
 * Plays the Main scene through the Play and EngineHost helpers to check fight rules end to end.
 * Each test resets state with Start or Run and sets prefs or GlobalParam fields. It then taps,
 * touches, hits or waits, and compares on-screen texts and globals with values worked out from
 * GetState's own formulas. Tests that need prefs in place before the load call Start themselves,
 * write the prefs, then call Run with start false so Start is not called a second time. Every test
 * ends with Play.NoErrors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
	// hp > 0: the run goes on from an earlier stage with that HP (GlobalParam keeps it, as between stages)
	static void Start(int hp = 0)
	{
		Play.Start();
		// With the default hp of 0 the flag is off and playerHP is 0. TheFirstRun test then
		// expects full HP on the HUD.
		GlobalParam.contenueFlg = hp > 0;
		GlobalParam.playerHP = hp;
	}

	// A run as a returning player starts it (tutorial 1 seen on an earlier run), past the 2 s stand-by.
	static PlayerScript Run(int seed = 1, int hp = 0, bool start = true)
	{
		// start is false when the caller has already called Start and set prefs or debug switches
		// that must reach the load.
		if (start)
		{
			Start(hp);
		}
		EngineHost.Seed(seed);
		// Without this flag the run stops on the first tutorial page at timeScale 0, as
		// TheFirstRunShowsTheTutorialThenReachesGame checks.
		PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
		Play.Load("Main");
		Play.Wait(2.1f);
		return Play.Get<PlayerScript>();
	}

	[Fact]
	public void TheFirstRunShowsTheTutorialThenReachesGame()
	{
		Start();
		Play.Load("Main");
		Play.Wait(1.1f);
		Assert.Contains("上の階を目指そう", Play.Texts());
		Assert.Equal(0f, Time.timeScale);
		// Each OK tap moves the tutorial on; after the second page and 2.1 s more, the step must
		// be GAME.
		Play.Tap("TyutorealControoler", "OKButton");
		Play.Wait(2.1f);
		Assert.Contains("基本操作", Play.Texts());
		Play.Tap("TyutorealControoler", "OKButton");
		Play.Wait(2.1f);
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		// Full HP is GetHP at area 0's level coefficient and player level 0, shown as both current
		// and maximum.
		int hp = GetState.GetHP(GetState.GetLevelKeisuu(0), 0);
		Assert.Contains("gametext0: 1 - 1", Play.Texts());
		Assert.Contains("UIHPText: " + hp + " / " + hp, Play.Texts());
		Assert.True(EngineHost.SceneObjects.Count(g => g.GetComponent<ObjGrupe>() != null) >= 3);
		Transform player = Play.Get<PlayerScript>().transform, cam = Play.Get<Camera>().transform;
		// gap is the camera's x offset from the player. After 1.5 s the player must have moved
		// right by over 1 unit while the offset stays the same to 3 decimals, so the camera tracks
		// the player.
		float playerX = player.position.x, gap = cam.position.x - playerX;
		Play.Wait(1.5f);
		Assert.True(player.position.x > playerX + 1f);
		Assert.Equal(gap, cam.position.x - player.position.x, 3);
		Assert.True(PlayerPrefs.GetFloat("TotalGameTime") > 0f);
		Play.NoErrors();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PauseAsksToGiveUp(bool yes)
	{
		Run();
		// The stop button pauses at timeScale 0 and asks. Button1 gives up, going to GAMEOVER with
		// its text; Button2 stays in GAME with no GAME OVER text.
		Play.Tap("GameControoler", "StopButton");
		Assert.Contains("諦めて", Play.Texts());
		Assert.Equal(0f, Time.timeScale);
		Play.Tap("YesNoButtonControoler", yes ? "Button1" : "Button2");
		Play.Wait(0.5f);
		Assert.Equal(yes ? GlobalParam.STEP.GAMEOVER : GlobalParam.STEP.GAME, GlobalParam.nowStep);
		Assert.Equal(yes, Play.Texts().Contains("GAME OVER"));
		Play.NoErrors();
	}

	[Fact]
	public void AnAttackHitsForGetDamage()
	{
		Run();
		EnemyScript e = Play.Near();
		// Damage is worked out as for a plain attack: not a skill, skill ID and value -1, against
		// the nearest enemy's DEF. The damage text must show that number and the combo count
		// becomes 1.
		int damage = GetState.GetDamage(0, false, -1, -1, GetState.GetEnemyDEF(e.enemyID));
		Play.Hit(e);
		Assert.Contains("DamageText(Clone): " + damage, Play.Texts());
		Assert.Equal(1, GlobalParam.conboCount);
		Play.NoErrors();
	}

	[Fact]
	public void AnEnemyOfAFloorLaidThisFrameTakesAHit()
	{
		Run();
		// seen holds the enemies present at the start. Until waits for the first enemy not among
		// them, one from a floor laid later, and touching it in that frame must raise no error.
		var seen = EngineHost.SceneObjects.Where(g => g.tag == "Enemy").ToList();
		GameObject e = Play.Until(() => EngineHost.SceneObjects.FirstOrDefault(g => g.tag == "Enemy" && !seen.Contains(g)));
		EngineHost.Touch(Play.Get<PlayerScript>().gameObject, e);
		Play.NoErrors();
	}

	// x100: the souls x100 switch, 200 EXP at a maximum of 100 leaves a surplus equal to the count shown
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AKillGivesSoulsAndALevelUp(bool x100)
	{
		Start();
		if (x100)
		{
			// BattleDebug with 3 sets the x100 switch. Without it NowEXP starts at 99, so the
			// kill's souls still pass the first level's need.
			Play.Tap("bugScpiot", "BattleDebug", 3);
		}
		else
		{
			PlayerPrefs.SetInt("NowEXP", 99);
		}
		Run(1, 0, false);
		EnemyScript e = Play.Near();
		Play.Hit(e, true);
		Assert.Contains(EngineHost.SceneObjects, g => g.GetComponent<SoulScript>() != null);
		int gain = EngineHost.SceneObjects.Select(g => g.GetComponent<SoulScript>()).Where(s => s != null).Sum(s => s.soulNum);
		Play.Wait(2f);
		Assert.DoesNotContain(EngineHost.SceneObjects, g => g.GetComponent<SoulScript>() != null);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.Contains("levelText: 2", Play.Texts());
		// 次のレベルへ持ち越す分と、次のレベルの必要量のバー
		BattleViwe v = Play.Get<BattleViwe>();
		int surplus = PlayerPrefs.GetInt("NowEXP");
		// Surplus is starting EXP plus gain minus GetNextEXP(0). With a start of 99, a gain of 5
		// and a need of 100, it would be 4. The bar's maximum then moves to GetNextEXP(1).
		Assert.Equal((x100 ? 0 : 99) + gain - GetState.GetNextEXP(0), surplus);
		Assert.Equal(surplus, v.getSoulNum);
		Assert.Equal(GetState.GetNextEXP(1), v.UIEXPBarSlider.maxValue);
		Assert.Contains("UIEXPText: " + surplus + " / " + GetState.GetNextEXP(1), Play.Texts());
		Play.NoErrors();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ADropIsPickedUpAndCountedUnlessTheBagIsFull(bool full)
	{
		Start();
		// BattleDebug with 2 sets debugFlg[2], which makes CheckMaterialDrop always true (see
		// MaterialDropsByTheRate), so the kill drops something.
		Play.Tap("bugScpiot", "BattleDebug", 2);
		// Indexes 0 and 1 hold the starting gear, so copies fill from 2 up to the maximum when
		// full, or one short of it otherwise. With a maximum of 10 that is 8 or 7 copies.
		for (int i = 2; i < GlobalParam.haveMaxItemNum - (full ? 0 : 1); i++)
		{
			GetState.SetItemData(GetState.ItemDatas(0), -1);
		}
		Run(1, 0, false);
		if (!full)
		{
			// 空きは1つ、この冒険で拾った強化石はその枠を使わない
			EndTests.Find(0, -20000);
		}
		Play.Hit(Play.Near(), true);
		Play.Touch("Player", "DropMaterial");
		Assert.Equal(full ? 0 : 2, GlobalParam.getItemCount);
		Assert.Equal(full, Play.Texts().Contains("これ以上装備品を持てません"));
		if (!full)
		{
			MaterialDataList got = GetState.getMaterialDataList[1];
			Assert.Contains("Lv.1 " + ItemData.ItemNameJp[got.ID] + "</color>を手に入れた！", Play.Texts());
			Assert.Equal(ItemData.ItemDatas[got.ID, 1], got.ATK);
		}
		Assert.DoesNotContain(EngineHost.SceneObjects, g => g.GetComponent<DropMaterial>() != null);
		Play.NoErrors();
	}

	[Fact]
	public void AHitLowersHPByGetEnemyDamage()
	{
		Run();
		EnemyScript e = Play.Near();
		int hp = GlobalParam.playerMaxHP - GetState.GetEnemyDamage(GetState.GetEnemyATK(e.enemyID));
		Play.Touch("Player", "Enemy");
		Play.Wait(0.1f);
		Assert.Contains("UIHPText: " + hp + " / " + GlobalParam.playerMaxHP, Play.Texts());
		Play.NoErrors();
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void AtZeroHPAPotionIsUsedElseTheRunEnds(int potions)
	{
		Start(1);
		PlayerPrefs.SetInt("HealItem_0", potions);
		Run(1, 1, false);
		Play.Near();
		Play.Touch("Player", "Enemy");
		Play.Wait(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("HealItem_0"));
		if (potions > 0)
		{
			// One potion revives at 30% of max HP, truncated: a max of 157 gives 47.
			Assert.Equal((int)(GlobalParam.playerMaxHP * 0.3f), GlobalParam.playerHP);
			Assert.Contains("回復薬</color>を使った！", Play.Texts());
		}
		else
		{
			Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);
			Assert.Contains("GAME OVER", Play.Texts());
		}
		Play.NoErrors();
	}

	[Fact]
	public void TheJobSetsTheNumberOfJumps()
	{
		int unit = 4;
		Start();
		PlayerPrefs.SetInt("NowUnitID", unit);
		PlayerScript p = Run(1, 0, false);
		int jumps = 0;
		for (int i = 0; i < 4; i++)
		{
			// Zeroing velocity before each tap makes a refused jump read 0 rather than the last
			// jump's speed, so jumps counts only the jumps that fired.
			p.body2d.velocity = Vector2.zero;
			Play.Tap("PlayerScript", "Jump");
			jumps += p.body2d.velocity.y > 0 ? 1 : 0;
		}
		// Four taps in the air: a unit allowed 2 jumps scores 2, and the last two taps do nothing.
		Assert.Equal(PlayerData.UnitDatas[unit, 9], jumps);
		Play.Touch("Player", "Block");	// 着地で数え直す
		Play.Tap("PlayerScript", "Jump");
		Assert.True(p.body2d.velocity.y > 0);
		Play.NoErrors();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AParriedChargeAttackRechargesAtOnce(bool parry)
	{
		Run(17);
		ActionControoler a = Play.Get<ActionControoler>();
		// an enemy's marked attack under way
		EnemyScript e = parry ? Play.Until(() => EngineHost.SceneObjects.Select(g => g.GetComponent<EnemyScript>()).FirstOrDefault(x => x != null && x.attackCollider.activeSelf)) : null;
		// In the parry case, Until has already found an enemy whose attackCollider is active;
		// starting the charge must make chageTime positive.
		Play.Tap("ActionControoler", "ChageButtonStart");
		Assert.True(a.chageTime > 0);
		if (parry)
		{
			// Hitting that enemy mid-attack must set doParyFlg and slow time below 1.
			Play.Hit(e);
			Assert.True(a.doParyFlg);
			Assert.True(Time.timeScale < 1f);
		}
		Play.Wait(2f);
		// After 2 s the charge is spent. A new start charges again only after a parry; otherwise
		// chageTime stays 0.
		Assert.Equal(0f, a.chageTime);
		Play.Tap("ActionControoler", "ChageButtonStart");
		Assert.Equal(parry, a.chageTime > 0);
		Play.NoErrors();
	}

	[Fact]
	public void ASkillWaitsForItsRecast()
	{
		Run(1, 50);
		// Run(1, 50) continues at 50 HP. Skill slot 0 heals 15% of max HP by integer division, so
		// a max of 120 heals 18.
		int heal = GlobalParam.playerMaxHP * 15 / 100;
		Play.Tap("SkillControoler", "SkillButton", 0);
		Assert.Equal(50 + heal, GlobalParam.playerHP);
		// A tap 1 s after the first heals nothing, and one 12 s after it heals again, so the
		// recast lies between the two.
		Play.Wait(1f);
		Play.Tap("SkillControoler", "SkillButton", 0);
		Assert.Equal(50 + heal, GlobalParam.playerHP);
		Play.Wait(11f);
		Play.Tap("SkillControoler", "SkillButton", 0);
		Assert.Equal(50 + heal * 2, GlobalParam.playerHP);
		Play.NoErrors();
	}

	[Fact]
	public void ASkillObjectHitsAndGoesWhenTheSkillEnds()
	{
		Start();
		// A 17-field skill save: field 0 is skill ID 14, fields 2 to 13 come from SkillDatas row
		// 14, field 16 is 1, and the rest stay 0. It is stored at index 1 and equipped in slot 1.
		int[] slash = new int[17];
		slash[0] = 14;
		for (int i = 2; i < 14; i++)
		{
			slash[i] = PlayerData.SkillDatas[14, i];
		}
		slash[16] = 1;
		GetState.SetSkillData(slash, 1);
		PlayerPrefs.SetInt("EquipeSkill_1", 1);
		Run(1, 0, false);
		EnemyScript e = Play.Near();
		Play.Tap("SkillControoler", "SkillButton", 1);
		Play.Wait(0.25f);
		Play.Touch("PlayerSkill", "Enemy");
		int damage = GetState.GetDamage(0, true, 14, slash[2], GetState.GetEnemyMagicDEF(e.enemyID));
		Assert.Contains("DamageText(Clone): " + damage, Play.Texts());
		Play.Wait(0.5f);
		Assert.DoesNotContain(EngineHost.SceneObjects, g => g.GetComponent<SkillObj>() != null);
		Play.NoErrors();
	}

	[Fact]
	public void KOsRaiseTheDropRateAndAHitResetsIt()
	{
		Run();
		Play.Hit(Play.Near(), true);
		Play.Hit(Play.Near(), true);
		Play.Wait(0.3f);
		Assert.Equal(2, GlobalParam.koCount);
		// The rate shown is GetDropPar of the test's 7 × 2 × 2 + 100 = 128, divided by 100 with
		// one decimal, so a value of 1200 shows as 12.0%. A hit then resets both counts.
		Assert.Contains("dropPar: " + (GetState.GetDropPar(7 * 2 * 2 + 100) / 100f).ToString("F1") + "%", Play.Texts());
		Play.Near();
		Play.Touch("Player", "Enemy");
		Play.Wait(0.3f);
		Assert.Equal(0, GlobalParam.koCount);
		Assert.Equal(0, GlobalParam.conboCount);
		Assert.Contains("dropPar: 12.0%", Play.Texts());
		Play.NoErrors();
	}
}
