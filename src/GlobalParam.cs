using UnityEngine;

public class GlobalParam : MonoBehaviour {

	//ステップ定義
	public enum STEP{
		NONE = -1,
		TITLE = 0,
		GAMESTANDBY,
		GAME,
		GAMEOVER,
		GAMECLEAR,
		TYUTOREAL,

		NUM,
	}
	//次に変更するステップです
	public static STEP nextStep;
	//現在のステップ
	public static STEP nowStep;
	//言語切り替えフラグ
	public static int langage;
	//オーディオフラグ
	public static bool audioFlg;
	//プレイヤーが今選択してる窓を特定
	public static bool[] windowOpenFlg = new bool[3];	//配列数はメインメニューの数が３だから

	//走行距離
	public static int floorCount;
	//プレイヤーやエネミーのY座標上の移動距離。床を行ったり来たりさせてる
	public static float distance;
	//走行距離最高値
	public static int maxDistance;
	//所持ジェム数
	public static int haveGem;
	//素材の最大所持数
	public static int haveMaxItemNum = 100;
	//素材の取得した数
	public static int haveItemNum;
	//スキルの最大所持数
	public static int haveMaxSkillNum = 100;
	//スキルの取得した数
	public static int haveSkillNum;

	//アイテム取得数
	public static int getItemCount;
	//素スキル泥棒数
	public static int getSkillCount;

	//ATK増加％
	public static float ATKUP;
	//エクスペリエンス増加％
	public static float SoulUP;
	//今インしているエリアID
	public static int AreaID;
	//今インしているエリアのステージ
	public static int AreaStageID;
	//難易度レベル
	public static int difficultLevel;

	//攻略時間
	public static float gameTime;
	//累計攻略時間
	public static float totalGameTime;
	//プレイヤー攻撃力
	public static int playerATK;
	//プレイヤー所持デモンパワー
	public static int HaveDemonsPower;
	//トレジャーハンターのクリック数
	public static int torejyarCount;
	//EXTRAモードフラグ
	public static bool extraMode;
	//エンディング流れてるフラグ
	public static bool endingFlg;
	//ログイン広告の再生が押されたか
	public static bool loginAdButton;

	//プレイヤー防御力
	public static int playerDEF;
	//プレイヤー体力
	public static int playerHP;
	//今のユニットID
	public static int unitID;
	//今戦っている敵はBossか
	public static bool bossFlg;
	//コンティニュー中はステータス初期化しないように枝分かれさせる
	public static bool contenueFlg;

	//アイテム効果によるATK増加値
	public static int itemAddATK;
	//アイテム効果によるDEF増加値
	public static int itemAddDEF;
	//アイテム効果によるHP増加値
	public static int itemAddHP;
	//グローバルなMaxなHP
	public static int playerMaxHP;

	//武器攻撃の拡散率
	public static float attackRage;
	//武器の攻撃速度
	public static float attackSpeed;
	//焼き鳥の攻撃モーションの突き飛ばし距離
	public static float hitBackDistance;
	//焼き鳥の歩行で進むスピード
	public static float moveSpeed;
	//キル数
	public static int koCount;
	//コンボが途切れたver 
	public static int conboCount;
	//装備武器の最新idを記録しておく
	public static int WeaponItemID;

	//ドロップ確立を強化させる
	//どくりつ
	public static int dropAddPar;

	//デバックフラグ、ドロップ補正フラグを作る。好きな時に100PERドロップさせたり、ボスを確率で出現させたり、
	public static bool[] debugFlg = new bool[5];
	//パリィするか
	public static bool paryFlg;
	//バトルゾーンフラグ
	public static bool battleZoneFlg;
	//バトルゾーンランク
	public static int battleRank;

	//キャラが一度に使えるトレジャースキルの上限 ★ 手動値
	public static int levelLimit = 10;
	//エリアボス施設出来るフラグのステージ感覚 ★　手動値
	public static int[] areaBetweem = {110,95,135,121,109,122,115,130};
	//１０％のダメージでスタン確率
	public static int superBossCount = 10; // ★　手動値
	//トレジャーを補正する回数 ★　手動値
	public static int itemLoopCount = 100;
	//フロア配置数の最大 ★ 手動値
	public static int floorObjNum = 52;
	//素材ドロップ率（10000分率） ★　手動値
	public static int defaltDropPar = 1200;

	//装備中のトレジャー合計値
	public static int[] abirty = new int[37];
}
