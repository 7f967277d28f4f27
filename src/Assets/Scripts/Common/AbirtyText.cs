/*
 * Builds the Japanese text for a skill or an ability. BuildSkillText switches on the skill's type,
 * read from column 0 of its PlayerData.SkillDatas row, and fills in the data's power or duration.
 * BuildAbirtyText fills an abirtyTextJp template and tags abilities that apply to all jobs.
 */
using UnityEngine;

//スキルとアビリティの説明文を作る
public static class AbirtyText {

	public static int tmpUnitID;

	//GlobalParam.abirty の番号ごとの説明（{0}:値 {1}:値/100）
	static string[] abirtyTextJp = {
		"", "被ノックバック-{0}%", "ノックバック+{0}%", "空中攻撃ダメージ+{0}%", "", "飛び道具ダメージ+{0}%", "会心率+{1}%", "獲得ソウル+{0}%", "ドロップ率+{0}%", "移動速度+{0}%",
		"スキルダメージ+{0}%", "", "凍結させる確率+{0}%", "燃やす確率+{0}%", "特攻ダメージ+{0}%", "", "スキル装備数+1", "装備品の装備数+1", "攻撃力+{0}%", "防御力+{0}%",
		"HP+{0}%", "攻撃力+{0}%", "防御力+{0}%", "HP+{0}%", "", "攻撃範囲+{0}%", "", "攻撃速度+{0}%", "次のステージでHP{0}%回復", "回復量+{0}%",
		"", "チャージ攻撃ダメージ+{0}%", "会心ダメージ+{0}%", "敵を倒すとHP{0}%回復", "パリィでぶっ飛ばす確率+{0}%", "ぶっ飛ばしダメージ+{0}%", "敵の弾のダメージ-{0}%",
	};

	public static string BuildSkillText(int skillIndex, int[] data)
	{
		// With -1 the caller's data is used; any other index replaces it with that held skill's
		// stored data.
		if (skillIndex != -1) {
			data = GetState.SkillIndexData (GetState.haveSkillDataList [skillIndex].dataIndex);
		}
		switch (PlayerData.SkillDatas [data [0], 0]) {
		case 0:
			return "前方へすばやく移動する";
		case 5:
			// data[5] is in hundredths of a second and is divided as an int: 550 gives 5秒.
			return "攻撃力+" + data [2] + "% (" + data [5] / 100 + "秒)";
		case 7:
			return "獲得ソウル+" + data [2] + "% (" + data [5] / 100 + "秒)";
		case 10:
			if (data [0] == 33) {
				return "HPを" + data [2] + "%回復";
			}
			return "HPを" + data [2] + "回復";
		case 11:
			return "スキルを全てリチャージ";
		default:
			return "威力 " + data [2];
		}
	}

	public static string BuildAbirtyText(int abirtyID, int value, bool unitFlg)
	{
		//-1は次のジョブの解放
		if (abirtyID == -1) {
			return PlayerData.UnitNameJP [value] + "にジョブチェンジできるようになる";
		}
		// {0} gets the value and {1} gets value/100: ID 6 with 250 gives 会心率+2.5%.
		string text = string.Format (abirtyTextJp [abirtyID], value, value / 100f);
		//全ジョブに効くアビリティ（GetState.GetUnitAbirty）
		if (unitFlg && (abirtyID == 16 || abirtyID == 17 || abirtyID >= 21 && abirtyID <= 23)) {
			text += " (全ジョブ)";
		}
		return text;
	}
}
