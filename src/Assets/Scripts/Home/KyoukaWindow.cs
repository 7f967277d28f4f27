/*
 * The smithy window. OpenWindow refreshes the three stone counts and shows either the item list or
 * the skill list in mode 3, hiding the other. DoItemUpGread spends one stone of the given kind,
 * raises the chosen entry one grade and saves it. It then recomputes stats and redraws the same
 * tab, so the new counts and values appear.
 */
using UnityEngine;
using UnityEngine.UI;

//鍛冶屋（強化）の窓
public class KyoukaWindow : MonoBehaviour {

	public SettingManerger setting;
	public TweenScale[] kyoukaItemObj;
	public Text[] kyoukaItemNum;
	//0:装備品 1:スキル
	int tab;

	public void OpenWindow(int _tab)
	{
		tab = _tab;
		gameObject.SetActive(true);
		for (int i = 0; i < 3; i++) {
			kyoukaItemNum [i].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_" + i);
		}
		if (tab == 0) {
			setting.homeControoler.skillWindow.gameObject.SetActive (false);
			setting.homeControoler.weaponLevelUpWindow.materialWindow.OpenWindow (-1, 3);
		} else {
			setting.homeControoler.weaponLevelUpWindow.materialWindow.gameObject.SetActive (false);
			setting.homeControoler.skillWindow.OpenWindow (-1, 3);
		}
	}

	public void DoItemUpGread(int dataIndex, int kyoukaItemID, bool skillFlg)
	{
		PlayerPrefs.SetInt ("KyoukaItem_" + kyoukaItemID, PlayerPrefs.GetInt ("KyoukaItem_" + kyoukaItemID) - 1);
		if (skillFlg) {
			int[] data = GetState.SkillIndexData (dataIndex);
			// Skills keep their grade in slot 1 and items in slot 16; GetItemGreadNum is given the
			// next grade before the slot is increased.
			data = GetState.GetItemGreadNum (data, data [1] + 1, true);
			data [1]++;
			GetState.SetSkillData (data, dataIndex);
		} else {
			int[] data = GetState.ItemDatas (dataIndex);
			data = GetState.GetItemGreadNum (data, data [16] + 1, false);
			data [16]++;
			GetState.SetItemData (data, dataIndex);
		}
		GetState.GetItemParam (-1, -1);
		OpenWindow (tab);
	}
}
