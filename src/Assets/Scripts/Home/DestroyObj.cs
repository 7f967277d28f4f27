using UnityEngine;

//町の宝箱。着地したらスキルかアイテムをくれる
public class DestroyObj : MonoBehaviour {

	public SettingManerger setting;

	void OnCollisionEnter2D(Collision2D col)
	{
		int[] _data = new int[17];
		int _dataIndex;
		if (Random.Range (0, 2) == 0)
		{
			//スキル：基本データを入れてレベル1で記録
			_data [0] = Random.Range (0, PlayerData.SkillDatas.GetLength (0));
			for (int i = 2; i < 14; i++)
			{
				_data [i] = PlayerData.SkillDatas [_data [0], i];
			}
			_data [16] = 1;
			_dataIndex = GetState.SetSkillData (_data, -1);
			//スキルの印
			_data [1] = -10000;
		}
		else
		{
			//アイテム：最新フロアのドロップから選んでレベル1で記録
			_data [0] = GetDoropItem.DropItemCheck (PlayerPrefs.GetInt ("LastClearArea"), 0);
			for (int i = 1; i < 12; i++)
			{
				_data [i] = i < 6 ? ItemData.ItemDatas [_data [0], i] : -1;
			}
			_data [13] = 1;
			_dataIndex = GetState.SetItemData (_data, -1);
		}
		setting.battleViwe.GetMaterial (_dataIndex, _data);
		Destroy (gameObject);
	}
}
