/*
 * An enemy's drop. InstanceDropITem picks one of three kinds and builds its data row. Touching the
 * player adds that row to GetState.getMaterialDataList if there is room, reports it to the
 * BattleViwe and destroys the drop. The value in itemData[1] tells the kinds apart: -20000 marks a
 * stone, -10000 a skill, and any other value is equipment.
 */
using UnityEngine;

//エネミーが落とす強化石・スキル・装備品
public class DropMaterial : MonoBehaviour {

	public SettingManerger setting;
	private int[] itemData;

	public void InstanceDropITem(int type)
	{
		//type 0: 強化石・スキル・装備品のどれかを同じ割合で（スキルと装備品は町の宝箱と同じ作り方）
		int kind = Random.Range(0, 3);
		if (kind == 0)
		{
			//強化石（ID 0-2）の印
			itemData = new int[17];
			itemData[0] = Random.Range(0, 3);
			itemData[1] = -20000;
		}
		else if (kind == 1)
		{
			//スキルの印
			itemData = DestroyObj.BuildSkillData();
			itemData[1] = -10000;
		}
		else
		{
			itemData = DestroyObj.BuildItemData(GlobalParam.AreaID);
		}
	}

	//プレイヤーが拾ったら今回の獲得品に加える。スキルと装備品は持ちきれなければ拾えない
	void OnTriggerEnter2D(Collider2D col)
	{
		// A null itemData means the drop was never set up or was already taken, so a repeated
		// contact adds nothing.
		if (col.gameObject.CompareTag("Player") && itemData != null)
		{
			int dataIndex = -1;
			if (itemData[1] == -10000)
			{
				if (GlobalParam.haveSkillNum + GlobalParam.getSkillCount < GlobalParam.haveMaxSkillNum)
				{
					//SaveGetItemsの読む並び：スキルの6,7はSaveGetItemsが表から読むので、8から後を入れる
					dataIndex = GetState.getMaterialDataList.Count;
					GetState.getMaterialDataList.Add(new MaterialDataList(itemData[0], itemData[1], itemData[2], itemData[3], itemData[4], itemData[5], itemData[8], itemData[9], itemData[10], itemData[11], itemData[12], itemData[13], itemData[14], itemData[15], itemData[16], dataIndex, 0));
					GlobalParam.getSkillCount++;
				}
			}
			else if (itemData[1] == -20000 || GlobalParam.haveItemNum + GlobalParam.getItemCount - GetStoneCount() < GlobalParam.haveMaxItemNum)
			{
				dataIndex = GetState.getMaterialDataList.Count;
				GetState.getMaterialDataList.Add(new MaterialDataList(itemData[0], itemData[1], itemData[2], itemData[3], itemData[4], itemData[5], itemData[6], itemData[7], itemData[8], itemData[9], itemData[10], itemData[11], itemData[12], itemData[13], itemData[14], dataIndex, itemData[16]));
				GlobalParam.getItemCount++;
			}
			// This runs even when nothing was added, with dataIndex -1, and the drop is destroyed
			// either way.
			setting.battleViwe.GetMaterial(dataIndex, itemData);
			itemData = null;
			Destroy(gameObject);
		}
	}

	//今回拾った強化石の数（getItemCountに入っているが、装備品の枠は使わない）
	int GetStoneCount()
	{
		int stoneCount = 0;
		for (int i = 0; i < GetState.getMaterialDataList.Count; i++)
		{
			if (GetState.getMaterialDataList[i].ATK == -20000)
			{
				stoneCount++;
			}
		}
		return stoneCount;
	}
}
