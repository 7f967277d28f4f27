using UnityEngine;
using UnityEngine.UI;

//装備品の一覧窓
public class MaterialWindow : MonoBehaviour {

	public SettingManerger setting;
	public bool CheckitemFlg;
	public int type;
	public Text getItemText;

	public void OpenWindow(int equipPos, int type)
	{
		this.type = type;
		gameObject.SetActive(true);
		if (type == 2)
		{
			//今回の冒険で手に入れた物
			string[] stoneName = { "強化石の欠片", "強化石", "上質な強化石" };
			getItemText.text = string.Empty;
			foreach (MaterialDataList m in GetState.getMaterialDataList)
			{
				if (m.ATK == -20000)
				{
					getItemText.text += stoneName[m.ID] + "\n";
				}
				else if (m.ATK == -10000)
				{
					getItemText.text += PlayerData.SkillNameJp[m.ID] + "\n";
				}
				else
				{
					getItemText.text += "Lv." + m.Level + " " + ItemData.ItemNameJp[m.ID] + "\n";
				}
			}
		}
	}

	public void CloseMaterialWindow(bool seFlg)
	{
		gameObject.SetActive(false);
		GlobalParam.windowOpenFlg[0] = false;
		if (seFlg)
		{
			setting.soundController.SoundPlay(2);
		}
		//リザルトを閉じたら街へ帰る
		if (type == 2 && !CheckitemFlg)
		{
			setting.gameControoler.BackHomeButton();
		}
	}
}
