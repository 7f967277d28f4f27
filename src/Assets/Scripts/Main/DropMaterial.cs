using UnityEngine;

//エネミーが落とす装備品
public class DropMaterial : MonoBehaviour {

	public SettingManerger setting;
	private int[] itemData;

	public void InstanceDropITem(int type)
	{
		//type 0: 装備品（ItemDataの基本値、Lv.1）
		itemData = new int[17];
		itemData[0] = GetDoropItem.DropItemCheck(GlobalParam.AreaID, 0);
		for (int i = 1; i < 6; i++)
		{
			itemData[i] = ItemData.ItemDatas[itemData[0], i];
		}
		for (int i = 6; i < 12; i++)
		{
			itemData[i] = -1;
		}
		itemData[12] = ItemData.ItemDatas[itemData[0], 0];
		itemData[13] = 1;
	}

	//プレイヤーが拾ったら今回の獲得品に加える。持ちきれなければ拾えない
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.CompareTag("Player") && itemData != null)
		{
			int dataIndex = -1;
			if (GlobalParam.haveItemNum + GlobalParam.getItemCount < GlobalParam.haveMaxItemNum)
			{
				dataIndex = GlobalParam.getItemCount;
				GetState.getMaterialDataList.Add(new MaterialDataList(itemData[0], itemData[1], itemData[2], itemData[3], itemData[4], itemData[5], itemData[6], itemData[7], itemData[8], itemData[9], itemData[10], itemData[11], itemData[12], itemData[13], itemData[14], dataIndex, itemData[16]));
				GlobalParam.getItemCount++;
			}
			setting.battleViwe.GetMaterial(dataIndex, itemData);
			itemData = null;
			Destroy(gameObject);
		}
	}
}
