/*
 * Stores owned items and skills in PlayerPrefs as colon-separated strings under "ItemData" or
 * "SkillData" plus a slot number, seeds a new save, and rebuilds the selected character's
 * equipment bonuses into GlobalParam. GetItemParam clears the item totals and GlobalParam.abirty,
 * adds unit treasure bonuses through GetUnitAbirty, then adds each equipped item parsed by
 * ItemDatas. GetATK, GetDEF and GetHP read those totals and abirty, so their results depend on
 * GetItemParam having run for the current unitID. The list builders refill shared static lists and
 * counts for other code to read. Enemy stats, experience and level scaling all derive from
 * GlobalParam.AreaID through GetLevelKeisuu.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetState : MonoBehaviour {

	public static List<MaterialDataList> getMaterialDataList = new List<MaterialDataList>();
	/// <summary>
	/// Cleared and refilled by every GetMaterialDataList call, so it holds only the last query's
	/// result.
	/// </summary>
	public static List<MaterialDataList> haveMaterialDataList = new List<MaterialDataList> ();
	/// <summary>
	/// Cleared and refilled by every GetSkillDataList call.
	/// </summary>
	public static List<SkillDataList> haveSkillDataList = new List<SkillDataList> ();

	//===敵可変式数値===
	//エネミー基礎攻撃力 ★
	private static int enemyBaseATK = 10;
	//エネミーATK倍率 ★
	private static int enemyUpATK = 35;
	//エネミー基礎防御力 ★
	private static int enemyBaseDEF = 10;
	//エネミーDEF倍率 ★
	private static int enemyUpDEF = 42;
	//エネミー基礎HP ★
	private static int enemyBaseHP = 15;
	//エネミーHP倍率 ★
	private static int enemyUpHP = 73;

	public static void GameDataInstance(){
		//装備データを一つ用意しておく
		int[] item1 = {0,5,0,0,100,24,-1,-1,-1,-1,-1,-1,0,1,0,0,0};
		// Item arrays hold 17 fields: 0 is the row in ItemData.ItemDatas, 1–3 are ATK, DEF and HP,
		// 4 and 5 are range and speed ×100, and 6–11 are three (abirty index, amount) pairs with
		// -1 meaning none. With -1 as the index this goes to the first free slot, which is 0 when
		// no ItemData key exists yet.
		SetItemData(item1,-1);

		// On an otherwise empty save this lands in slot 1, matching EpuipeMaterial_1 below.
		int[] item2 = {60,0,5,10,0,0,-1,-1,-1,-1,-1,-1,0,1,0,0,0};
		SetItemData(item2,-1);

		// Only the existence of this key is tested by the CheckAllUnitEpuipe methods, through
		// HasKey.
		PlayerPrefs.SetInt("PlayerLevel_0",0);
		// The values are ItemData slot numbers; -1 marks an empty equipment slot, which
		// GetItemParam skips.
		PlayerPrefs.SetInt("EpuipeMaterial_0",0);
		PlayerPrefs.SetInt("EpuipeMaterial_1",1);
		PlayerPrefs.SetInt("EpuipeMaterial_2",-1);
		PlayerPrefs.SetInt("EpuipeMaterial_3",-1);
		PlayerPrefs.SetInt("EpuipeMaterial_4",-1);

		PlayerPrefs.SetInt("EquipeSkill_0",0);
		PlayerPrefs.SetInt("EquipeSkill_1",-1);
		PlayerPrefs.SetInt("EquipeSkill_2",-1);
		PlayerPrefs.SetInt("EquipeSkill_3",-1);

		PlayerPrefs.SetInt("NowRank",10);

		// Written straight to slot 0 so that it matches EquipeSkill_0 = 0 above.
		int[] skill1 = {33,0,15,0,0,0,0,0,0,0,0,1200,0,0,0,0,1};
		SetSkillData(skill1,0);

		//まずゲームデーターがインストールされているかどうか
		PlayerPrefs.SetInt("GameDataInstance",1);

		//サウンドの初期値
		PlayerPrefs.SetFloat("BGMVol",100f);
		PlayerPrefs.SetFloat("SEVol",100f);
	}
	/// <summary>
	/// unitID must be set before GetItemParam, because GetUnitAbirty and the element check there
	/// read it; passing -1,-1 means no preview item is substituted.
	/// </summary>
	public static void GetPlayerStatsu(){
		//選択キャラを当てはめ
		GlobalParam.unitID = PlayerPrefs.GetInt("NowUnitID");
		//装備キャラのステータス取得
		GetItemParam (-1,-1);
		//所持ジェムをはてはめ
		GlobalParam.haveGem = PlayerPrefs.GetInt ("Gem");
		//デーモンパワーを当てはめ
		GlobalParam.HaveDemonsPower = PlayerPrefs.GetInt ("HaveDemonPower");
	}

	//装備者の武器と防寝装備を付けていたら、ステータスがあがる
	//装備者の武器を持っていたら、その武器の倍率によってスキルの効果が変更される
	public static void GetItemParam(int chengeItemDataIndex,int equipePos){
		//初期化
		GlobalParam.itemAddATK = 0;
		GlobalParam.itemAddDEF = 0;
		GlobalParam.itemAddHP = 0;
		GlobalParam.WeaponItemID = -1;
		GlobalParam.attackRage = 0;
		GlobalParam.attackSpeed = 0;
		// Every total is reset first so that repeated calls don't stack; abirty is cleared in full
		// because both GetUnitAbirty and the slot loop only add to it.
		for (int i = 0 ; i < GlobalParam.abirty.Length ; i++) {
			GlobalParam.abirty [i] = 0;
		}
		//ユニットの持つトレジャーを計算にいれていく
		GetUnitAbirty ();

		//装備キャラが装備してるトレジャーを計算にいれていく
		for (int i = 0; i < GetMaterialEpuipeNum (); i++) {
			// The loop bound GetMaterialEpuipeNum reads abirty[17], which GetUnitAbirty has just
			// refilled. A slot counts when it holds an item, or when it is the slot being
			// previewed, so an empty slot can also be previewed.
			if (PlayerPrefs.GetInt ("EpuipeMaterial_" + i) != -1 || (chengeItemDataIndex != -1 && equipePos == i)) {
				//装備データを取得する
				int[] getData = new int[16];
				// Preview case: with equipePos 2 and chengeItemDataIndex 7, slot 2 reads ItemData7
				// instead of its stored item; every other slot reads its stored index.
				if (chengeItemDataIndex == -1 || equipePos != i) {
					getData = ItemDatas (PlayerPrefs.GetInt ("EpuipeMaterial_" + i));
				} else {
					getData = ItemDatas (chengeItemDataIndex);
				}

				//トレジャースキルのデーターを集めていく
				for (int j = 0; j < 3; j++) {
					// Pairs sit at 6/7, 8/9 and 10/11. For example, 25 at index 6 and 10 at index
					// 7 add 10 to abirty[25].
					if (getData [6 + j * 2] != -1) {
						GlobalParam.abirty [getData [6 + j * 2]] += getData [7 + j * 2];
					}
				}
				//その装備のATKDEF　を集める
				GlobalParam.itemAddATK += getData[1];
				GlobalParam.itemAddDEF += getData[2];
				GlobalParam.itemAddHP += getData[3];

				//武器を装備していたら、その武器のIDを記録しておく
				if (i == 0) {
					// Slot 0 is the weapon slot; if it is skipped, WeaponItemID stays -1 from the
					// reset.
					GlobalParam.WeaponItemID = getData[0];
				}

				//武器の種類によって、バトルに影響をあたえる
				switch (ItemData.ItemDatas [getData [0], 7]) {
				//両手武器
				case 0:
					// The switch runs for every equipped slot and keys on column 7 of the item's
					// row. Category 0 overwrites range and speed, while 1 and 2 accumulate; stored
					// values are hundredths, so 100 becomes 1.0 and 24 becomes 0.24.
					GlobalParam.attackRage = getData[4] / 100f;
					GlobalParam.attackSpeed = getData[5] / 100f;
					//装備者と、持っている武器が同じ属性だったらATKがあがる
					if(ItemData.ItemDatas [getData [0], 8] == PlayerData.UnitDatas[GlobalParam.unitID,6]){
						// When the item's element column 8 matches the unit's column 6, 20% of the
						// item's ATK is added, truncated: an ATK of 60 adds 12.
						GlobalParam.itemAddATK += (int)(getData[1] * 0.2f);
					}
					break;
						//両手棍棒
				case 1:
					// Categories 1 and 2 widen the range and lower the speed by the stored
					// hundredths.
					GlobalParam.attackRage += getData[4] / 100f;
					GlobalParam.attackSpeed -= getData[5] / 100f;
					break;
						//片手棍棒
				case 2:
					GlobalParam.attackRage += getData[4] / 100f;
					GlobalParam.attackSpeed -= getData[5] / 100f;
					break;
				}
			}
		}

		//武器トレジャーによって、攻撃範囲と速度をかえる
		GlobalParam.attackRage += GlobalParam.attackRage * GlobalParam.abirty [25] / 100f;
		// abirty[27] lowers speed by that percentage: 0.24 with 50 becomes 0.12.
		GlobalParam.attackSpeed -= GlobalParam.attackSpeed * GlobalParam.abirty [27] / 100f;
		//速度と範囲はマイナスになったら強制的に書き換える
		if (GlobalParam.attackSpeed <= 0.1f) {
			// Any speed at or below 0.1, including negatives from the subtractions above, is
			// raised to 0.1; range has no such floor.
			GlobalParam.attackSpeed = 0.1f;
		}
	}

	/// <summary>
	/// Walks every UnitAbirtyDatas row whose UnitAbirtyClear flag is 1; column 0 is the abirty
	/// index and column 1 the amount.
	/// </summary>
	private static void GetUnitAbirty(){
		for (int i = 0; i < PlayerData.UnitAbirtyDatas.GetLength (0); i++) {
			if (PlayerPrefs.GetInt ("UnitAbirtyClear" + i) == 1) {	//クリアしているか
				switch (PlayerData.UnitAbirtyDatas [i, 0]) {
				// A -1 index means the row grants nothing.
				case -1:
					break;
				// C# matches cases by value regardless of their order, so 16, 17 and 21–23 reach
				// their own cases below even though default is written first.
				default:
					// Rows are grouped 21 per unit, so row 45 belongs to unit 2. Only this default
					// path checks the owner; the cases below apply cleared rows of every unit.
					if (GlobalParam.unitID == i / 21) {	//自分のユニットだったら
						GlobalParam.abirty [PlayerData.UnitAbirtyDatas [i, 0]] += PlayerData.UnitAbirtyDatas [i, 1];
					}
					break;
				//スキルの使用回数を増やす
				case 16:
					// abirty[16] and abirty[17] add one skill or material slot per cleared row,
					// read by GetSkillEpuipeNum and GetMaterialEpuipeNum.
					GlobalParam.abirty [16] ++;
					break;
				//素材の装備数を増やす
				case 17:
					GlobalParam.abirty [17] ++;
					break;
				//HPDEFATKを増やす　レベルに対し、割合を反映させる
				case 21:
					GlobalParam.abirty [21] += PlayerData.UnitAbirtyDatas [i, 1];
					break;
				case 22:
					GlobalParam.abirty [22] += PlayerData.UnitAbirtyDatas [i, 1];
					break;
				case 23:
					GlobalParam.abirty [23] += PlayerData.UnitAbirtyDatas [i, 1];
					break;
				}
			}
		}
	}

	//所持スキル一覧をリストにして返してくれる。
	//どこに装備されているかも含めて
	public static void GetSkillDataList(int type){		//type==-1チェンジ時はデフォルトスキルをリストの中にいれてあげる
		//リストをクリアすることで、所持数も更新される
		GlobalParam.haveSkillNum = 0;
		//リスト初期化
		haveSkillDataList.Clear ();
		//装備中の所持数を取得
		int epuipeSkillIndex1 = PlayerPrefs.GetInt ("EquipeSkill_0");
		int epuipeSkillIndex2 = PlayerPrefs.GetInt ("EquipeSkill_1");
		int epuipeSkillIndex3 = PlayerPrefs.GetInt ("EquipeSkill_2");
		int epuipeSkillIndex4 = PlayerPrefs.GetInt ("EquipeSkill_3");
		//所持アイテムからリストを駆使する
		for (int i = 0; i < GlobalParam.haveMaxSkillNum; i++) {
			//もしそのインデックスにデータが残っていたら
			if (PlayerPrefs.HasKey ("SkillData" + i)) {
				// The count includes equipped skills, although the list below may leave them out.
				GlobalParam.haveSkillNum ++;	//所持数を増やす
				//装備中のスキルは除いてリストを作る
				if (i != epuipeSkillIndex1 && i != epuipeSkillIndex2 && i != epuipeSkillIndex3 && i != epuipeSkillIndex4 || type == -1 && i != epuipeSkillIndex1) {
					int[] skilldata = new int[17];
					skilldata = SkillIndexData (i);
					// The trailing i records the SkillData slot, so a list entry can be written
					// back under its own key.
					haveSkillDataList.Add (new SkillDataList(skilldata[0],skilldata[1],skilldata[2],skilldata[3],skilldata[4],skilldata[5],skilldata[6],skilldata[7],skilldata[8],skilldata[9],skilldata[10],skilldata[11],skilldata[12],skilldata[13],skilldata[14],skilldata[15],skilldata[16],i));
				}
			}
		}
	}
	/// <summary>
	/// The loop index is not used inside the body, so each pass reads the same keys. The result is
	/// false only when PlayerLevel_ exists for unitID and dataIndex equals EquipeSkill_0, _1 or _2.
	/// </summary>
	private static bool CheckAllUnitEpuipeSkills(int dataIndex){
		bool getFlg = true;
		for (int i = 0; i < PlayerData.UnitDatas.GetLength (0); i++) {
			//プレイヤーが仲間にしているか
			if (PlayerPrefs.HasKey ("PlayerLevel_" + GlobalParam.unitID)) {
				//選んだキャラが持っているか
				//所持アイテムからリストを駆使する
				int epuipeSkillIndex1 = PlayerPrefs.GetInt ("EquipeSkill_0");
				int epuipeSkillIndex2 = PlayerPrefs.GetInt ("EquipeSkill_1");
				int epuipeSkillIndex3 = PlayerPrefs.GetInt ("EquipeSkill_2");
				//装備中のスキルは除いてリストを作る
				if(dataIndex == epuipeSkillIndex1 || dataIndex == epuipeSkillIndex2 || dataIndex == epuipeSkillIndex3){
					getFlg = false;
					break;
				}
			}
		}
		return getFlg;
	}

	//インデックスからアイテムデータを表示
	public static int[] SkillIndexData(int skillIndex){
		int[] getData = new int[17];
		//0はそのインデックスのデータ名を格納
		string getMaterialData = PlayerPrefs.GetString ("SkillData" + skillIndex);
		//データを:で分けて格納
		string[] somoMaterialData = getMaterialData.Split(':');
		// Stored strings end with ':', so Split yields one extra empty part that is not read. An
		// empty part becomes -1. A missing key reads as an empty string with a single part, so
		// index 1 throws IndexOutOfRangeException, and a non-numeric part makes Convert throw
		// FormatException.
		for (int i = 0; i < getData.Length; i++) {
			//データがnullだったら-1を入れてあげる
			if (somoMaterialData [i] != string.Empty) {
				getData [i] = System.Convert.ToInt32 (somoMaterialData [i]);
			} else {
				getData [i] = -1;
			}
		}
		return getData;
	}

	//アイテムインデックスを取得して帰ってくる
	public static int GetSkillIndex(){
		// Returns the lowest slot with no SkillData key among 0 to haveMaxItemNum-1, or -1 when
		// all of them are taken.
		int getIndex = -1;
		for (int i = 0; i < GlobalParam.haveMaxItemNum; i++) {
			if (PlayerPrefs.HasKey ("SkillData" + i) == false) {
				getIndex = i;
				break;
			}
		}
		return getIndex;
	}

	//スキルデータを記録する
	//materialIndex == -1 だったら
	//新規作成且つインデックスを勝手に作ってくれて、作ったインデックスを帰す
	public static int SetSkillData(int[] materialData,int materialIndex){
		// Serialises as value plus ':' for each field: {33,0,15} becomes "33:0:15:".
		string setString = string.Empty;
		for (int i = 0; i < materialData.Length; i++) {
			setString = setString + materialData [i].ToString () + ":";
		}
		//新規作成の場合。勝手にインデックスを作る
		if (materialIndex == -1) {
			materialIndex = GetSkillIndex ();
		}
		//データを格納
		if (materialIndex != -1) {
			// When no slot is free, nothing is written and -1 is returned to the caller.
			PlayerPrefs.SetString ("SkillData" + materialIndex, setString);
		}	
		//データのインデックスがわかりやすいように。帰しておく
		return materialIndex;
	}

	//所持アイテム一覧をリストにして返してくれる。
	//どこに装備されているかも含めて
	public static void GetMaterialDataList(int category,bool kyoukaWindowFlg){		//-1だったら全部取得することになる
		//リストをクリアすることで、所持数も更新される
		GlobalParam.haveItemNum = 0;
		//リスト初期化
		haveMaterialDataList.Clear ();
		//装備中の所持数を取得
		int epuipeMaterialIndex1 = PlayerPrefs.GetInt ("EpuipeMaterial_0");
		int epuipeMaterialIndex2 = PlayerPrefs.GetInt ("EpuipeMaterial_1");
		int epuipeMaterialIndex3 = PlayerPrefs.GetInt ("EpuipeMaterial_2");
		int epuipeMaterialIndex4 = PlayerPrefs.GetInt ("EpuipeMaterial_3");
		int epuipeMaterialIndex5 = PlayerPrefs.GetInt ("EpuipeMaterial_4");

		// start stays 0, so element 15 of each entry is replaced by the ItemData slot i.
		int start = 0;
		//所持アイテムからリストを駆使する

		for (int i = 0; i < GlobalParam.haveMaxItemNum; i++) {
			// Any category above 2 is treated as 2; -1 still selects every category.
			if (category > 2) {
				category = 2;
			}

			//もしそのインデックスにデータが残っていたら
			if (PlayerPrefs.HasKey ("ItemData" + i)) {
				// Counts every stored item, including equipped ones.
				GlobalParam.haveItemNum ++;	//所持数を増やす
				//装備素材は除いてリストを作る
				if (i != epuipeMaterialIndex1 && i != epuipeMaterialIndex2 && i != epuipeMaterialIndex3 && i != epuipeMaterialIndex4 && i != epuipeMaterialIndex5 || kyoukaWindowFlg) {
					int[] getData = ItemDatas (i);
						// Compares with column 7 of the item's row, the same category column that
						// GetItemParam switches on.
						if (category == ItemData.ItemDatas [getData [0], 7] || category == -1) {
							//ここで持っている素材のStatus
							haveMaterialDataList.Add (new MaterialDataList(getData[0],getData[1],getData[2],getData[3],getData[4],getData[5],getData[6],getData[7],getData[8],getData[9],getData[10],getData[11],getData[12],getData[13],getData[14],i + start,getData[16]));
						}
				}
			}
		}
	}
	//装備アイテム関連はこれと同じように覚えておいて。
	//デモン界で強化画面やガチャに行くときに、出来るだけ同じ方法で差が出ないようにする。
	private static bool CheckAllUnitEpuipeItems(int dataIndex){
		// Same shape as CheckAllUnitEpuipeSkills, but over the five material slots.
		bool getFlg = true;
		for (int i = 0; i < PlayerData.UnitDatas.GetLength (0); i++) {
			//プレイヤーが仲間にしているか
			if (PlayerPrefs.HasKey ("PlayerLevel_" + GlobalParam.unitID)) {
				//選んだキャラが持っているか
				//所持アイテムからリストを駆使する
				int epuipeMaterialIndex1 = PlayerPrefs.GetInt ("EpuipeMaterial_0");
				int epuipeMaterialIndex2 = PlayerPrefs.GetInt ("EpuipeMaterial_1");
				int epuipeMaterialIndex3 = PlayerPrefs.GetInt ("EpuipeMaterial_2");
				int epuipeMaterialIndex4 = PlayerPrefs.GetInt ("EpuipeMaterial_3");
				int epuipeMaterialIndex5 = PlayerPrefs.GetInt ("EpuipeMaterial_4");
				//装備素材は除いてリストを作る
				if (dataIndex == epuipeMaterialIndex1 || dataIndex == epuipeMaterialIndex2 || dataIndex == epuipeMaterialIndex3 || dataIndex == epuipeMaterialIndex4 || dataIndex == epuipeMaterialIndex5 ) {
					getFlg = false;
					break;
				}
			}
		}
		return getFlg;
	}

	//アイテムインデックスを取得して帰ってくる
	public static int SetItemData(int[] itemData, int dataIndex){
		// Uses the same colon-terminated format as SetSkillData, and -1 picks the first free
		// ItemData slot.
		string setString = string.Empty;
		for (int i = 0; i < itemData.Length; i++) {
			setString = setString + itemData [i].ToString ()+":";
		}
		//新規作成の場合。勝手にインデックスを作る
		if (dataIndex == -1) {
			dataIndex = GetItemDataIndex ();
		}
		//データを格納
		if (dataIndex != -1) {
			PlayerPrefs.SetString ("ItemData" + dataIndex, setString);
		}	
		//データのインデックスがわかりやすいように。帰しておく
		return dataIndex;
	}
	//アイテムインデックスを取得して帰ってくる
	public static int GetItemDataIndex(){
		// Lowest slot with no ItemData key, or -1 when all haveMaxItemNum slots are used.
		int getIndex = -1;
		for (int i = 0; i < GlobalParam.haveMaxItemNum; i++) {
			if (PlayerPrefs.HasKey ("ItemData" + i) == false) {
				getIndex = i;
				break;
			}
		}
		return getIndex;
	}

	//インデックスからアイテムデータを表示
	public static int[] ItemDatas(int itemDataIndex){
		int[] getData = new int[17];
		//0はそのインデックスのデータ名を格納
		string getMaterialData = PlayerPrefs.GetString ("ItemData" + itemDataIndex);
		//データを:で分けて格納
		string[] somoMaterialData = getMaterialData.Split(':');
		// Parses like SkillIndexData: an empty part gives -1, and a missing key throws at index 1.
		for (int i = 0; i < getData.Length; i++) {
			//データがnullだったら-1を入れてあげる
			if (somoMaterialData [i] != string.Empty) {
				getData [i] = System.Convert.ToInt32 (somoMaterialData [i]);
			} else {
				getData [i] = -1;
			}
		}
		return getData;
	}

	/// <summary>
	/// A negative input becomes int.MaxValue, so -5 returns 2147483647; zero and positive values
	/// pass through unchanged.
	/// </summary>
	public static int CheckIntNum(int num){
		if (num < 0) {
			num = int.MaxValue;
		}
		return num;
	}

	//攻撃を受けてプレイヤーが許す威力をリターンしてくる
	public static int GetDamage(float distance,bool SkillAttackFlg,int skillID,int skillATK,int def){
		int ATK = 0;
		//scorrtの都合上、値は常製にしておく
		if (distance < 0) {
			distance *= -1;
		}
		//プレイヤーのスキルによる攻撃だったら
		if (SkillAttackFlg) {
			// Skills 23 and 28 start from playerATK and are scaled by their SkillDatas percentage
			// after the defence step; every other skill uses skillATK as given.
			if (skillID == 23 || skillID == 28) {
				ATK = GlobalParam.playerATK;
			} else {
				ATK = skillATK;
			}
		} else {
			ATK = GlobalParam.playerATK;
		}

		// Uses ATK³/(ATK²+def²): ATK 100 against def 100 gives 1,000,000/20,000 = 50, and def 0
		// leaves ATK unchanged.
		ATK = (int)(System.Math.Pow (ATK, 3) / (System.Math.Pow (ATK, 2) + System.Math.Pow (def, 2)));

		//プレイヤースキルの場合倍率に応じてATKを変える
		if (SkillAttackFlg) {
			if (skillID == 23 || skillID == 28) {
				// For example, 50 with SkillDatas column 2 at 150 gives 75.
				ATK = (int)(ATK * PlayerData.SkillDatas [skillID, 2] / 100f);
			}
		}
		ATK = CheckIntNum (ATK);

		//デバックフラグ入っていたら、キルされないようにする
		if (GlobalParam.debugFlg[0] == true) {
			// Debug flag 0 replaces the result with 100000000.
			ATK = 100000000;
		}

		return ATK;
	}
	public static int GetEnemyDamage(int enemyATK){
		// The same reduction, applied against playerDEF: enemyATK 30 against DEF 40 gives
		// 27000/2500 = 10.8, truncated to 10; the result is never below 1.
		int ATK = (int)(System.Math.Pow (enemyATK, 3) / (System.Math.Pow (enemyATK, 2) + System.Math.Pow (GlobalParam.playerDEF, 2)));
		if (ATK < 1) {
			ATK = 1;
		}
		ATK = CheckIntNum (ATK);

		return ATK;
	}

	//エネミーのATK計算をここに記す
	public static int GetEnemyATK(int EnemyID){
		// The multiplier falls from 1.5 as the area coefficient grows and is floored at 0.62,
		// reached once the coefficient is 88000 or more.
		int Level = GetEnemyLevel ();
		float BairitsuSagaku = 1.5f-GetLevelKeisuu(GlobalParam.AreaID) * 0.00001f;
		if (BairitsuSagaku < 0.62f) {
			BairitsuSagaku = 0.62f;
		}
		// At Level 10: 10^1.35 ≈ 22.39, and 35 × 22.39 / 100 truncates to 7; 7 × 1.5 = 10.5, plus
		// 10, gives 20 after truncation.
		int ATK = (int)(enemyBaseATK + (int)(enemyUpATK * Mathf.Pow (Level,1.35f) / 100f) * BairitsuSagaku);

		// EnemyDatas column 13 is a percentage of the base, so 200 doubles it.
		ATK = (int)(ATK * EnemyData.EnemyDatas [EnemyID, 13] / 100f);
		ATK = CheckIntNum (ATK);
		return ATK;
	}
	//エネミーのDEF
	public static int GetEnemyDEF(int EnemyID){
		// Same curve as GetEnemyATK with the DEF constants, scaled by EnemyDatas column 14.
		int Level = GetEnemyLevel ();
		float BairitsuSagaku = 1.5f-GetLevelKeisuu(GlobalParam.AreaID) * 0.00001f;
		if (BairitsuSagaku < 0.62f) {
			BairitsuSagaku = 0.62f;
		}
		int DEF = (int)(enemyBaseDEF + (int)(enemyUpDEF * Mathf.Pow (Level,1.35f) / 100f) * BairitsuSagaku);

		DEF = (int)(DEF * EnemyData.EnemyDatas [EnemyID, 14] / 100f);
		DEF = CheckIntNum (DEF);
		return DEF;
	}
	//エネミーのMegicDEF
	public static int GetEnemyMagicDEF(int EnemyID){
		// Shares the DEF constants and scales by EnemyDatas column 17.
		int Level = GetEnemyLevel ();

		float BairitsuSagaku = 1.5f-GetLevelKeisuu(GlobalParam.AreaID) * 0.00001f;
		if (BairitsuSagaku < 0.62f) {
			BairitsuSagaku = 0.62f;
		}
		int DEF = (int)(enemyBaseDEF + (int)(enemyUpDEF * Mathf.Pow (Level,1.35f) / 100f) * BairitsuSagaku);

		DEF = (int)(DEF * EnemyData.EnemyDatas [EnemyID, 17] / 100f);
		DEF = CheckIntNum (DEF);
		return DEF;
	}
	//エネミーのLimitHP
	public static int GetEnemyHP(int EnemyID){
		// Same curve with the HP constants, scaled by EnemyDatas column 1.
		int Level = GetEnemyLevel ();
		float BairitsuSagaku = 1.5f-GetLevelKeisuu(GlobalParam.AreaID) * 0.00001f;
		if (BairitsuSagaku < 0.62f) {
			BairitsuSagaku = 0.62f;
		}
		int HP = (int)(enemyBaseHP + (int)(enemyUpHP * Mathf.Pow (Level,1.35f) / 100f) * BairitsuSagaku);

		HP = (int)(HP * EnemyData.EnemyDatas [EnemyID, 1] / 100f);
		HP = CheckIntNum (HP);
		return HP;
	}



	/// <summary>
	/// Level = (int)(K × (3 + area × (0.002 + K × 0.0000007))) + AreaStageID. At AreaID 10, K is
	/// 10, so Level = (int)(10 × 3.02007) = 30 plus AreaStageID.
	/// </summary>
	private static int GetEnemyLevel(){
		//エリアに応じたレベル係数変化
		int AreaStageKeisuu = GetLevelKeisuu(GlobalParam.AreaID);

		//エリアが300を超えたら難易度をカンストにしておく
		int areaID = GlobalParam.AreaID;
		// Only the area term is capped at 300; K is still computed from the uncapped AreaID.
		if (GlobalParam.AreaID > 300) {
			areaID = 300;
		}
		//上の変数も足して、エネミーの強さを変える
		int Level = (int)(AreaStageKeisuu * (3 + (areaID * (0.002f + (AreaStageKeisuu * 0.0000007f))))) + GlobalParam.AreaStageID;
		return Level;
	}

	//プレイヤーのトータル攻撃力を求める
	public static int GetATK(int level,int demonsPowerLevel){
		
		// Base = column 0 / 100 + (int)(column 1 × level^1.3 / 100) / 100 + itemAddATK. With
		// columns 1000 and 500, level 10 and item ATK 5: 10 + 0.99 + 5 gives 15. abirty[18] +
		// abirty[21] at 20 then adds (int)3, giving 18.
		int ATK = (int)(PlayerData.UnitDatas[GlobalParam.unitID,0]/100f + (int)(PlayerData.UnitDatas[GlobalParam.unitID,1] * Mathf.Pow(level,1.3f)/100f) / 100f +  GlobalParam.itemAddATK);

		//トレジャー効果計算ここで
		ATK += (int)(ATK*(GlobalParam.abirty[18] + GlobalParam.abirty[21]) / 100f);
		//もし底値超えたら、その時は
		ATK = CheckIntNum(ATK);
		return ATK;
	}
	//プレイヤーのトータルHPを求める
	public static int GetHP(int level,int demonsPowerLevel){
		// Same shape as GetATK with columns 4 and 5, itemAddHP, and abirty[20] + abirty[23].
		int HP = (int)(PlayerData.UnitDatas[GlobalParam.unitID,4]/100f + (int)(PlayerData.UnitDatas[GlobalParam.unitID,5] * Mathf.Pow(level,1.3f)/100f) / 100f + GlobalParam.itemAddHP);

		//トレジャー効果計算ここで
		HP += (int)(HP*(GlobalParam.abirty[20] + GlobalParam.abirty[23]) / 100f);
		//もし底値超えたら、その時は
		HP = CheckIntNum(HP);
		return HP;
	}
	//プレイヤーのトータルDEFを求める
	public static int GetDEF(int level,int demonsPowerLevel){
		// Same shape with columns 2 and 3, itemAddDEF, and abirty[19] + abirty[22].
		int DEF = (int)(PlayerData.UnitDatas[GlobalParam.unitID,2]/100f + (int)(PlayerData.UnitDatas[GlobalParam.unitID,3] * Mathf.Pow(level,1.3f)/100f) / 100f + GlobalParam.itemAddDEF);

		//トレジャー効果計算ここで
		DEF += (int)(DEF*(GlobalParam.abirty[19] + GlobalParam.abirty[22]) / 100f);
		//もし底値超えたら、その時は
		DEF = CheckIntNum(DEF);
		return DEF;
	}
	//プレイヤーのトータルMegicATKを求める
	public static int GetMagicATK(int level,int skillATK){
		//マジックはまだ何かを遂行するのは考えていない
		return skillATK;
	}
	//プレイヤーの武器倍率を求める
	public static int GetWeaponDemonPowerBunas(int demonsPowerLevel){
		// (10L)^(1 + 0.01L): level 10 gives 100^1.1 ≈ 158, and level 0 gives 0.
		int HaibairituATK = (int)Mathf.Pow (demonsPowerLevel * 10, 1f + (demonsPowerLevel * 0.01f));
		return HaibairituATK;
	}
	//プレイヤーの魔法倍率を求める
	public static int GetMagicDemonPowerBunas(int demonsPowerLevel){
		int HaibairituATK = (int)Mathf.Pow (demonsPowerLevel * 10, 1f + (demonsPowerLevel * 0.01f));
		return HaibairituATK;
	}
	//プレイヤーの装備してる素材の最大装備数
	public static int GetMaterialEpuipeNum(){
		// Three base material slots plus abirty[17].
		return GlobalParam.abirty [17] + 3;
	}
	//プレイヤーのスキル装備最大数
	public static int GetSkillEpuipeNum(){
		// Two base skill slots plus abirty[16].
		return GlobalParam.abirty [16] + 2;
	}


	//ガチャで獲得するポイントの数
	public static int GetGatyaPoint(){
		// A fixed 100 for every call.
		int getPoint = 100;
		return getPoint;
	}

	//リサイクルで入手する素材変換ポイントの数
	public static int GetSellPoint(){
		int getPoint = 100;
		return getPoint;
	}

	//素材ドロップするか
	public static bool CheckMaterialDrop(){
		// Random.Range with ints excludes 10000, so the chance is par/10000; the default 1200
		// gives 12%.
		bool dropFlg = false;
		//ユニットの素材ドロップ率
		//プレイヤーが取得出来る素材ドロップ確立

		if (Random.Range (0, 10000) < GetDropPar (GlobalParam.dropAddPar)) {
			dropFlg = true;
		}
		//デバックフラグ入っていたら、ちょっとドロップさせる
		if (GlobalParam.debugFlg[2] == true) {
			// Debug flag 2 forces a drop whatever the roll.
			dropFlg = true;
		}
		return dropFlg;
	}
	//ドロップパーセンテージを取得する
	public static float GetDropPar(int addNum){
		// Drop rates are in ten-thousandths.
		float par = GlobalParam.defaltDropPar + addNum;
		// abirty[8] raises the rate by a percentage: 1200 with 50 becomes 1800.
		par += (int)(par * GlobalParam.abirty [8] / 100f);

		// Capped at 10000, a certain drop.
		if (par > 10000) {
			par = 10000;
		}
		return par;
	}
	//一体倒したときに入る経験値の数
	public static int GetSoul(int num,int enemyID){
		//次の経験値/数*敵がもつ係数*燃料増加率*魂増加素材*デモンパワー
		int getExp = (int)(GetNextEXP(GlobalParam.AreaID) / 90f);
		getExp = (int)(getExp * EnemyData.EnemyDatas[enemyID,16]/100f);
		getExp += (int)(getExp*GlobalParam.SoulUP);
		getExp += (int)(getExp * GlobalParam.abirty [7]/100f);
		// Each DemonPower8 level adds 10%, and SoulUP is applied as a fraction, not a percentage.
		getExp += (int)(getExp * PlayerPrefs.GetInt("DemonPower8") * 0.1f);
		// The soul is split among num; an integer division by zero throws DivideByZeroException.
		getExp /= num;
		//最低保証
		if (getExp < 1) {
			// The minimum of 1 is applied before the debug ×100.
			getExp = 1;
		}
		//デバックフラグONに成っていたら１００倍にする
		if (GlobalParam.debugFlg[3] == true) {
			getExp *= 100;
		}
		return getExp;
	}

	public static int NeedDemonPower(int id){
		// Cost grows linearly with the current level: a base of 10, a step of 5 and level 3 cost
		// 25.
		int NeedNum = PlayerData.bonusData [id, 0];
		NeedNum += PlayerData.bonusData [id, 1] * PlayerPrefs.GetInt ("DemonPower" + id);
		return NeedNum;

	}
	//デモンパワーをいくつ獲得できるかの計算式
	//保有デモンパワーを返してくる
	public static int GetDemonPoint(){
		//最新のクリアタイム
		float clearTime = PlayerPrefs.GetFloat ("LastClearTime");
		//最新クリアステージ
		int clearArea = PlayerPrefs.GetInt("LastClearStageArea");
		//クリアエリアに応じたデモンパワー補正
		float clearAreaKeisuu = 10f;
		clearAreaKeisuu = GameData.StageDatas [GlobalParam.AreaID, 7];
		// Equal to 60 × area² × coefficient / time: 120 seconds over 2 areas with coefficient 10
		// gives 1 × 10 × 2 = 20, and results below 5 become 5. The coefficient comes from the
		// current AreaID row, not from clearArea.
		int getDemonPowerNum = (int)((60f / (clearTime / clearArea)) * clearAreaKeisuu * clearArea);
		if (getDemonPowerNum < 5) {
			getDemonPowerNum = 5;
		}
		return getDemonPowerNum;
	}

	//今のエリアによって、次のレベルに必要な経験値を返してくれる。
	public static int GetNextEXP(int nowLelel){
		nowLelel = GetLevelKeisuu (nowLelel);
		// 100 + K × 10 × (5 + K): at K = 10 this is 100 + 10 × 150 = 1600.
		int LevelUpGetSoul = 100 + (nowLelel * (10 * (5 + nowLelel)));
		return LevelUpGetSoul;
	}

	//素材の基礎鍛錬値を引数にして、強化して返してやる
	public static int[] GetItemGreadNum (int[] itemData,int greadUpCount,bool skillFlg){
		// Changes the passed array in place and returns the same array; only positive fields grow,
		// so 0 and -1 stay as they are.
		if (skillFlg) {
			//スキルのドロップの場合
			if (itemData [2] > 0) {
				// Skills scale only field 2, with no flat bonus.
				itemData [2] = (int)(itemData [2] * (1.06f + (greadUpCount * 0.002f)));
			}
		} else {
			//素材の素晴らしさを計算して返す
			if (itemData [1] > 0) {
				// The multiplier is 1.06 + 0.002 per count. With count 0, ATK 5 becomes (int)(5.3
				// + 1) = 6, and field 3 (HP) of 10 becomes (int)(10.6 + 4) = 14.
				itemData [1] = (int)(itemData [1] * (1.06f + (greadUpCount * 0.002f)) + 1);
			}
			if (itemData [2] > 0) {
				itemData [2] = (int)(itemData [2] * (1.06f + (greadUpCount * 0.002f)) + 1);
			}
			if (itemData [3] > 0) {
				itemData [3] = (int)(itemData [3] * (1.06f + (greadUpCount * 0.002f)) + 4);
			}
		}
		return itemData;
	}

	//レベルの補正を計算して返す
	public static int GetLevelKeisuu(int areaID){
		// For small areas the power term minus 160 is smaller, so the area itself is returned; at
		// area 100, 100^1.21 ≈ 263, minus 160 gives 103, which exceeds 100.
		return (int)Mathf.Max (areaID,Mathf.Pow (areaID, 1.01f + (areaID*0.002f)) - 160);
	}

}
