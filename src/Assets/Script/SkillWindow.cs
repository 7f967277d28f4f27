/*
 * Shows the owned-skill list. OpenWindow activates the window, rebuilds and sorts
 * GetState.haveSkillDataList, fills the equipped plate in type 0, then passes itself to
 * SkillScrollerController to draw the rows. The sort order is kept in PlayerPrefs "sortNum" and
 * cycles 0–3 through SortButton, which reopens the window to apply it. WindowModeChangeButton
 * switches between type 0 and type 1, and closing clears windowOpenFlg[0].
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SkillWindow : MonoBehaviour
{
	public SkillScrollerController scrollerController;
	public SettingManerger setting;
	public MaterialPlate equipSkillPlate;
	public int type;
	/// <summary>
	/// Remembered so the sort and mode buttons can reopen the window on the same slot.
	/// </summary>
	int  tmpParkEquipPos;
	/// <summary>
	/// Read by the scroller controller after every reload.
	/// </summary>
	public float scrollPos = 0f;
	public Text sortText;
	public Text parkChangeButtonLabel;

	public void OpenWindow(int parkEquipPos,int _type)
	{
		type = _type;
		gameObject.SetActive (true);
		// Must run before ShowSkillPlate, because the scroller takes its cell count from the list
		// built here.
		GetListData ();
		tmpParkEquipPos = parkEquipPos;

		if (type == 0) {
			equipSkillPlate.equipPos = parkEquipPos;
			equipSkillPlate.InstanceEquipPlate (); 
		} else {
			
		}

		scrollerController.ShowSkillPlate (tmpParkEquipPos, this,type);
	}
	public void GetListData()
	{
		// Type 3 asks GetSkillDataList for -1, every other type for 0.
		if (type == 3) {
			GetState.GetSkillDataList (-1);
		} else {
			GetState.GetSkillDataList (0);
		}

		// A missing key reads as 0, so rarity high-first is the default; a value outside 0–3
		// leaves the list unsorted and sortText unchanged.
		switch(PlayerPrefs.GetInt("sortNum"))
		{
		case 0:  
			// Ties on rarity fall back to level, high first: rarity 5 level 2 as a and rarity 5
			// level 7 as b gives 0, then 7 - 2 = 5, so b sorts first.
			GetState.haveSkillDataList.Sort((a, b) => {
				int ret = b.rearty - a.rearty;
				if (ret == 0)
					ret = b.level - a.level;
				return ret;
			});

			if (GlobalParam.langage == 0) {
				sortText.text = "レアリティ:高い順";
			} else {
				sortText.text = "Rarity : High";
			}
			break;
		case 1:  
			GetState.haveSkillDataList.Sort((a, b) => {
				int ret = a.rearty - b.rearty;
				if (ret == 0)
					ret = b.level - a.level;
				return ret;
			});
			if (GlobalParam.langage == 0) {
				sortText.text = "レアリティ:低い順";
			} else {
				sortText.text = "Rarity : Low";
			}
			break;
		case 2:  
			GetState.haveSkillDataList.Sort((a, b) => {
				int ret = b.level - a.level;
				if (ret == 0)
					ret = b.rearty - a.rearty;
				return ret;
			});
			if (GlobalParam.langage == 0) {
				sortText.text = "レベル:高い順";
			} else {
				sortText.text = "Level : High";
			}
			break;
		case 3:  
			GetState.haveSkillDataList.Sort((a, b) => {
				int ret = a.level - b.level;
				if (ret == 0)
					ret = a.rearty - b.rearty;
				return ret;
			});
			if (GlobalParam.langage == 0) {
				sortText.text = "レベル:低い順";
			} else {
				sortText.text = "Level : Low";
			}
			break; 
		}
	}

	public void SortButton()
	{
		setting.soundController.SoundPlay (0);
		int sortNum = PlayerPrefs.GetInt ("sortNum");
		// Wraps around: 3 becomes 4, which resets to 0.
		sortNum ++;
		if (sortNum > 3) {
			sortNum = 0;
		}
		PlayerPrefs.SetInt ("sortNum", sortNum);
		OpenWindow (tmpParkEquipPos, type);
	}
	public void WindowModeChangeButton()
	{
		Debug.Log ("type " + type);
		// From type 0 the window switches to type 1 and the label reads Equip; from any other type
		// it returns to type 0 and reads Remove.
		if (type == 0) {
			OpenBuyParkWindow ();
			if (GlobalParam.langage == 0) {
				parkChangeButtonLabel.text = "装備";
			} else {
				parkChangeButtonLabel.text = "Equip";
			}
		} else {
			setting.soundController.SoundPlay (0);
			GetState.GetSkillDataList (0);
			OpenWindow (tmpParkEquipPos, 0);
			if (GlobalParam.langage == 0) {
				parkChangeButtonLabel.text = "売却";
			} else {
				parkChangeButtonLabel.text = "Remove";
			}
		}
	}
	public void OpenBuyParkWindow()
	{
		setting.soundController.SoundPlay (0);
		OpenWindow (tmpParkEquipPos, 1);
	}
	public void CloseSkillWindow(bool seFlg)
	{
		gameObject.SetActive (false);
		// Cleared on close so the flag no longer reports this window as open.
		GlobalParam.windowOpenFlg [0] = false;
		if (seFlg) {
			setting.soundController.SoundPlay (2);
		}
		setting.homeControoler.OpenMaterialEquipeWindow (false);
	}

}
