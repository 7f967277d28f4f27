/*
 * One row of a unit's ability list. ShowPlate reads row id of PlayerData.UnitAbirtyDatas, where
 * column 2 is the point cost, column 0 picks the icon and columns 0 and 1 feed BuildAbirtyText. It
 * tints the icon by the row's UnitAbirtyClear flag and sets the learn button to hidden when
 * learned, disabled when points run short, enabled, or disabled when the row is still locked.
 * Button saves the list's scroll offset and opens confirmation 7.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class UnitAbrityPlate : EnhancedScrollerCellView
{
	public Text[] text;
	public Image icon;
	public Color[] color;
	public SettingManerger setting;
	int id;
	int unitID;
	public Color noPointColor;
	public GameObject button;
	public void ShowPlate(int _id,int _unitID)
	{
		id = _id;
		unitID = _unitID;
		int unLockPoint = PlayerData.UnitAbirtyDatas [id, 2];
		text[0].text = "必要アビリティポイント: " + unLockPoint.ToString ();
		AbirtyText.tmpUnitID = unitID;
		text[1].text = AbirtyText.BuildAbirtyText (PlayerData.UnitAbirtyDatas [id, 0], PlayerData.UnitAbirtyDatas [id, 1],true);

		// A column 0 value of -1 falls back to sprite 0, since -1 is not a valid index.
		if (PlayerData.UnitAbirtyDatas [id, 0] == -1) {
			icon.sprite = setting.abirtyAtlas.sprite [0];
		} else {
			icon.sprite = setting.abirtyAtlas.sprite [PlayerData.UnitAbirtyDatas [id, 0]];
		}
	

		if (PlayerPrefs.GetInt ("UnitAbirtyClear" + id) == 1) {
			icon.color = color [0];
		} else {
			icon.color = color [1];
		}
		// Re-shown on every call because cell views are reused and an earlier row may have hidden
		// it.
		button.SetActive (true);

		// A row is open when it starts a block of 21 and the unit has a PlayerLevel_ key, or when
		// the row before it is cleared: id 21 needs only the key, id 22 needs UnitAbirtyClear21 ==
		// 1.
		if ((id % 21 == 0 &&  PlayerPrefs.HasKey("PlayerLevel_" + unitID)) || PlayerPrefs.GetInt("UnitAbirtyClear" + (id - 1)) == 1) {
			if (PlayerPrefs.GetInt ("UnitAbirtyClear" + id) == 1) {
				button.SetActive (false);
				text [0].text = "習得ずみ";
			} else if (unLockPoint > PlayerPrefs.GetInt ("UnlockPoint")) {
				button.GetComponent<Button> ().enabled = false;

				// Index 0 and 1 expect at least two Image components under the button, the
				// button's own first.
				Image[] buttonColors = button.GetComponentsInChildren<Image> ();
				buttonColors [0].color = setting.ButtonColor [4];
				buttonColors [1].color = setting.ButtonColor [1];

				button.GetComponentInChildren<Text> ().color = noPointColor;
				button.GetComponentInChildren<Text> ().text = "ポイント\n不足";
				button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
			} else {

				button.GetComponent<Button> ().enabled = true;
				Image[] buttonColors = button.GetComponentsInChildren<Image> ();
				buttonColors [0].color = setting.ButtonColor [3];
				buttonColors [1].color = setting.ButtonColor [0];
				button.GetComponentInChildren<Text> ().text = "習得";
				button.GetComponentInChildren<Text> ().color = setting.ButtonColor [0];

			}

		} else {
			button.GetComponent<Button> ().enabled = false;
				
			Image[] buttonColors = button.GetComponentsInChildren<Image> ();
			buttonColors [0].color = setting.ButtonColor [4];
			buttonColors [1].color = setting.ButtonColor [1];

			button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
			button.GetComponentInChildren<Text> ().text = "習得";
			button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];

		}
	}
	public void Button()
	{
		if (!GlobalParam.windowOpenFlg [2]) {
			GlobalParam.windowOpenFlg [2] = true;
			GlobalParam.windowOpenFlg [1] = false;
			// Saving the content's y offset lets UnitAbrityWindow restore it when the list is
			// shown again.
			setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.scroolPos = setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.m_scroller.GetComponent<ScrollRect> ().content.anchoredPosition.y;
			setting.yesNoButtonControoler.ShowYesNoWindow (7, id, unitID);
		}
	}
}
