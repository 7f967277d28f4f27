/*
 * A town chest that pays out on its first 2D collision. A coin flip chooses a new skill or an item
 * from the last cleared area's drops. GetState stores it and returns its index,
 * battleViwe.GetMaterial shows it, and the chest destroys itself. Enemy drops use the same two
 * static builders.
 */
using UnityEngine;

//町の宝箱。着地したらスキルかアイテムをくれる
public class DestroyObj : MonoBehaviour {

	public SettingManerger setting;

	void OnCollisionEnter2D(Collision2D col)
	{
		int[] _data;
		int _dataIndex;
		// Random.Range with ints excludes 2, so 0 and 1 each come half the time.
		if (Random.Range (0, 2) == 0)
		{
			_data = BuildSkillData ();
			_dataIndex = GetState.SetSkillData (_data, -1);
			//スキルの印
			_data [1] = -10000;
		}
		else
		{
			//アイテム：最新フロアのドロップから選ぶ
			_data = BuildItemData (PlayerPrefs.GetInt ("LastClearArea"));
			_dataIndex = GetState.SetItemData (_data, -1);
		}
		setting.battleViwe.GetMaterial (_dataIndex, _data);
		Destroy (gameObject);
	}

	//スキル：基本データを入れてレベル1（敵のドロップも同じ作り方）
	public static int[] BuildSkillData()
	{
		int[] _data = new int[17];
		_data [0] = Random.Range (0, PlayerData.SkillDatas.GetLength (0));
		// Columns 2–13 are copied; slot 1 stays 0, and slot 16 sets level 1.
		for (int i = 2; i < 14; i++)
		{
			_data [i] = PlayerData.SkillDatas [_data [0], i];
		}
		_data [16] = 1;
		return _data;
	}

	//アイテム：そのフロアのドロップから選んで、レア度はItemDataのままレベル1（敵のドロップも同じ作り方）
	public static int[] BuildItemData(int areaID)
	{
		int[] _data = new int[17];
		_data [0] = GetDoropItem.DropItemCheck (areaID, 0);
		for (int i = 1; i < 6; i++)
		{
			_data [i] = ItemData.ItemDatas [_data [0], i];
		}
		for (int i = 6; i < 12; i++)
		{
			// Slots 6–11 match MaterialDataList's three Sp_id/Sp_id_kouka pairs and start empty as
			// -1.
			_data [i] = -1;
		}
		_data [12] = ItemData.ItemDatas [_data [0], 0];
		_data [13] = 1;
		return _data;
	}
}
