/*
 * One row of the unit selection list. ShowPlate fills name, job, learned abilities over total,
 * icon, fixed letter grades for unit ids 0–4 and the use count from UnitDatas[unit,9]. The button
 * is greyed as 未解放 when the unit has no PlayerLevel_ key, hidden for the current NowUnitID unit,
 * and enabled for other owned units. AbirtyButton opens the ability window at the top, and Button
 * asks for confirmation 5; both wait while windowOpenFlg[1] is set.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class UnitChoicePlate : EnhancedScrollerCellView
{
	public Text[] text;
	public Image icon;
	public SettingManerger setting;	
	int unitID;
	public Button button;
	public Color[] color;
	public Sprite[] unitSprite;
	//ユニットの情報を表示
	public void ShowPlate(int _unitId)
	{
		unitID = _unitId;
		text [0].text = PlayerData.UnitNameJP [unitID] ;
		text [1].text = PlayerData.jobText [unitID];
		text [2].text = GetAbirtyNum () + " / " + PlayerData.UnitDatas [unitID, 14];
		// Reset on every call because views are reused and the current-unit row hides its button.
		button.gameObject.SetActive (true);
		icon.sprite = unitSprite [unitID];
		// Reset to the normal tint; unowned units are dimmed to color[1] below.
		icon.color = color [0];


		if (PlayerPrefs.HasKey ("PlayerLevel_" + unitID)) {
			button.GetComponentInChildren<Text> ().text = "ジョブ\nチェンジ";

			if (unitID == PlayerPrefs.GetInt ("NowUnitID")) {
				button.enabled = false;
				button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
				Image[] buttonColors = button.GetComponentsInChildren<Image> ();
				buttonColors [0].color = setting.ButtonColor [4];
				buttonColors [1].color = setting.ButtonColor [1];
				button.gameObject.SetActive (false);

			} else {
				button.enabled = true;
				button.GetComponentInChildren<Text> ().color = setting.ButtonColor [0];
				Image[] buttonColors = button.GetComponentsInChildren<Image> ();
				buttonColors [0].color = setting.ButtonColor [3];
				buttonColors [1].color = setting.ButtonColor [0];
			}
		} else {
			icon.color = color [1];
			button.enabled = false;
			button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
			Image[] buttonColors = button.GetComponentsInChildren<Image> ();
			buttonColors [0].color = setting.ButtonColor [4];
			buttonColors [1].color = setting.ButtonColor [1];
			button.GetComponentInChildren<Text> ().text = "未解放";
		}

		// Ids outside 0–4 set no grades, so a reused cell keeps the previous row's letters.
		switch (unitID) {
		case 0:
			text [3].text = "B";
			text [4].text = "B";
			text [5].text = "B";
			break;
		case 1:
			text [3].text = "C";
			text [4].text = "S";
			text [5].text = "A";
			break;
		case 2:
			text [3].text = "A";
			text [4].text = "A";
			text [5].text = "C";
			break;
		case 3:
			text [3].text = "C";
			text [4].text = "B";
			text [5].text = "S";
			break;
		case 4:
			text [3].text = "S";
			text [4].text = "C";
			text [5].text = "B";
			break;


		}
		//使用回数を表示
		text[6].text = PlayerData.UnitDatas [unitID, 9] + "回";
	} 
	public void AbirtyButton()
	{
		if (!GlobalParam.windowOpenFlg [1]) {
			setting.soundController.SoundPlay (0);
			GlobalParam.windowOpenFlg [1] = true;
			// Reset to 0 so the list opens at the top, unlike a reopen after a plate's
			// confirmation, which restores the saved offset.
			setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.scroolPos = 0;
			setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.OpenWindow (unitID);
		}
	}
	//ユニットの変更ボタン
	public void Button()
	{
		if (!GlobalParam.windowOpenFlg [1]) {
			GlobalParam.windowOpenFlg [1] = true;
			// Passes this row's unit and the current GlobalParam.unitID to confirmation 5.
			setting.yesNoButtonControoler.ShowYesNoWindow (5, unitID,GlobalParam.unitID);
		}

	}
	/// <summary>
	/// Counts cleared flags over the same id range UnitAbrityWindow shows: with column 13 at 42 and
	/// column 14 at 21 it checks ids 42 to 62, and 5 cleared flags give "5 / 21".
	/// </summary>
	int GetAbirtyNum()
	{
		int abirtyNum = 0;
		for (int i = 0; i < PlayerData.UnitDatas [unitID, 14]; i++) {
			int abirtyIndex = PlayerData.UnitDatas [unitID, 13] + i;
			if (PlayerPrefs.GetInt ("UnitAbirtyClear" + abirtyIndex) == 1) {
				abirtyNum ++;
			}
		}
		return abirtyNum;
	}
}
