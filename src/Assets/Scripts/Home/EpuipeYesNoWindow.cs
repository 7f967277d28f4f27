/*
 * One confirmation dialog with two modes, chosen by kyoukaWindowFlg. ShowWindow previews equipping
 * a held material into a slot, and ShowKyoukaWindow previews raising an item's or a skill's
 * upgrade count by one. Each Show method fills the title and the before and after stat texts and
 * sets the fields that YesButton and NoButton read later. A Show call must therefore come before
 * the buttons, which either save the equip, hand the upgrade to the kyouka window, or reopen the
 * material window.
 */
using UnityEngine;
using UnityEngine.UI;

public class EpuipeYesNoWindow : MonoBehaviour {

    public Text text;
	public Text[] paramTitileText;
    public Text[] paramText;

    public SettingManerger setting;

    /// <summary>
    /// Index into GetState.haveMaterialDataList and the slot number, both used only by the equip
    /// mode.
    /// </summary>
    int listIndex;
    int equipePos;

	int tmpDataIndex;

	bool kyoukaWindowFlg;

	/// <summary>
	/// Set by ChakeHaveKyoukaItem and passed on by YesButton, so it reflects the most recent check.
	/// </summary>
	int kyoukaItemID;

	public Text[] skillObjText;
	public GameObject[] textObj;

	bool skillFlg;

	/// <summary>
	/// Slots 0 to 4 hold attack, defence, HP, attack range and attack speed, in the order SetParam
	/// compares them.
	/// </summary>
	float[] beforeParam = new float[5];
	float[] afterParam = new float[5];

    public void ShowWindow(int _listIndex,int _equipePos){

		textObj [0].SetActive (true);
		textObj [1].SetActive (false);

		kyoukaWindowFlg = false;
        gameObject.SetActive(true);

        listIndex = _listIndex;
        equipePos = _equipePos;
        text.text = "Lv." + GetState.haveMaterialDataList[listIndex].Level + " " + ItemData.ItemNameJp[GetState.haveMaterialDataList[listIndex].ID];

		if (GetState.haveMaterialDataList [listIndex].kyoukakaisuu > 0) {
			text.text += "+" + GetState.haveMaterialDataList [listIndex].kyoukakaisuu;
		}

		text.text += " を装備しますか？";

        int lv = GetState.GetLevelKeisuu(PlayerPrefs.GetInt("PlayerLevel"));

        // The before values must be read before GetItemParam applies the candidate below, because
        // afterwards the same getters return the after values.
        beforeParam[0] = GetState.GetATK(lv, 0);
        beforeParam[1] = GetState.GetDEF(lv, 0);
        beforeParam[2] = GetState.GetHP(lv, 0);

		paramTitileText [3].gameObject.SetActive (true);
		paramTitileText [4].gameObject.SetActive (true);


		paramTitileText [3].text = "攻撃範囲";
		paramTitileText [4].text = "攻撃速度";

		// Range and speed are scaled by 100 and truncated to ints.
		beforeParam[3] = (int)(GlobalParam.attackRage*100);
		beforeParam[4] = (int)(GlobalParam.attackSpeed*100);

        // Applies the candidate to the slot for the preview; Yes and No each call GetItemParam(-1,
        // -1) afterwards.
        GetState.GetItemParam(GetState.haveMaterialDataList[listIndex].dataIndex, equipePos);

        afterParam[0] = GetState.GetATK(lv, 0);
        afterParam[1] = GetState.GetDEF(lv, 0);
        afterParam[2] = GetState.GetHP(lv, 0);
		afterParam[3] = (int)(GlobalParam.attackRage*100);
		// Speed is stored inverted against 50 here, the layout SetParam's slot 4 formula expects.
		afterParam[4] = 50-(int)(GlobalParam.attackSpeed*100);

        for (int i = 0; i < 5; i++)
        {
            SetParam(i);
        }
    }


    void SetParam(int num)
    {
        // Before is floored to an int. A negative difference already carries its minus sign, so
        // only a plus sign is written.
        int beforeValue = (int)Mathf.Floor(beforeParam[num]);

        // Slot 4 tests 50 - before - after: below zero it shows a green gain, above zero a red
        // loss. Upgrade example: speed 10 raised to 12 gives before 40 and after 12, and 50 - 40 -
        // 12 = -2, shown as 12 (+2).
        if (num == 4)
        {
            if (50 - beforeValue - afterParam[num] < 0)
            {
                paramText[num].text = afterParam[num] + " (<color=#00ee88>+" + ((50 - afterParam[num] - beforeValue) * -1) + "</color>)";
            }
            else if (50 - beforeValue - afterParam[num] > 0)
            {
                paramText[num].text = afterParam[num] + " (<color=#ff0000>-" + (50 - afterParam[num] - beforeValue) + "</color>)";
            }
            else
            {
                paramText[num].text = afterParam[num] + "";
            }
        }
        else
        {
            if (afterParam[num] - beforeValue > 0)
            {
                paramText[num].text = afterParam[num] + " (<color=#00ee88>+" + (afterParam[num] - beforeValue) + "</color>)";
            }
            else if (afterParam[num] - beforeValue < 0)
            {
                paramText[num].text = afterParam[num] + " (<color=#ff0000>" + (afterParam[num] - beforeValue) + "</color>)";
            }
            else
            {
                paramText[num].text = afterParam[num]+"";
            }
        }
    }




    public void YesButton(){

		gameObject.SetActive(false);

		// Upgrade mode hands over the stored index, the item id chosen by ChakeHaveKyoukaItem and
		// the skill flag; the kyouka window does the upgrade.
		if (kyoukaWindowFlg) {
			setting.homeControoler.kyoukaWindow.DoItemUpGread (tmpDataIndex, kyoukaItemID,skillFlg);
		} else {
		
			// Saves the chosen material's dataIndex as this slot's equipment, recomputes params
			// and returns to the weapon level window.
			PlayerPrefs.SetInt ("EpuipeMaterial_" + equipePos, GetState.haveMaterialDataList [listIndex].dataIndex);

			GetState.GetItemParam (-1, -1);

			setting.homeControoler.OpenWeaponLevelWindow (false);
			setting.homeControoler.weaponLevelUpWindow.materialWindow.CloseMaterialWindow (false);

			setting.soundController.SoundPlay (1);
		}
    }

    public void NoButton(){

		gameObject.SetActive(false);

		// Equip mode shows the material window again and calls GetItemParam(-1, -1), as YesButton
		// does; upgrade mode only closes.
		if (!kyoukaWindowFlg) {
			setting.homeControoler.weaponLevelUpWindow.materialWindow.gameObject.SetActive (true);


			GetState.GetItemParam (-1, -1);
		}
    }


	public void ShowKyoukaWindow(int dataIndex , bool _skillFlg){

		skillFlg = _skillFlg;

		kyoukaWindowFlg = true;

		tmpDataIndex = dataIndex;

		// Skill and item data use different layouts: for skills, index 1 is the upgrade count and
		// 16 the level; for items, 16 is the count and 13 the level.
		if (skillFlg) {

			textObj [0].SetActive (false);
			textObj [1].SetActive (true);

			int[] tmpData = GetState.SkillIndexData(tmpDataIndex);

			// At a count of 9 or more, alert 7 shows and the dialog stays hidden. A missing
			// material also keeps it hidden, with its alert raised inside ChakeHaveKyoukaItem.
			if (tmpData [1] >= 9) {
				setting.ararrtControoler.ShowArrart (7);
			} else if(ChakeHaveKyoukaItem (tmpData [1])) {
				gameObject.SetActive(true);

				text.text = "Lv." + tmpData [16] + " " + PlayerData.SkillNameJp[tmpData [0]];

				if (tmpData [1] > 0) {
					text.text += "+" + tmpData [1];
				}

				text.text += " を強化しますか？";

				skillObjText[0].text = AbirtyText.BuildSkillText (-1, tmpData);
				// The after text is built from the same data re-graded at one more upgrade.
				tmpData = GetState.GetItemGreadNum (tmpData, tmpData [1] + 1, true);
				skillObjText[1].text = AbirtyText.BuildSkillText (-1, tmpData);
			}
		}else{

			textObj [0].SetActive (true);
			textObj [1].SetActive (false);

			int[] tmpData =  GetState.ItemDatas (tmpDataIndex);

			if (tmpData [16] >= 9) {
				setting.ararrtControoler.ShowArrart (7);
			} else if(ChakeHaveKyoukaItem (tmpData [16])) {
				gameObject.SetActive(true);

				text.text = "Lv." + tmpData [13] + " " + ItemData.ItemNameJp[tmpData [0]];

				if (tmpData [16] > 0) {
					text.text += "+" + tmpData [16];
				}

				text.text += " を強化しますか？";

				beforeParam[0] =tmpData [1];
				beforeParam[1] = tmpData [2];
				beforeParam[2] = tmpData [3];
				beforeParam[3] =tmpData [4];
				beforeParam[4] = 50-tmpData [5];

				paramTitileText [3].gameObject.SetActive (true);
				paramTitileText [4].gameObject.SetActive (true);


				paramTitileText [3].text = "攻撃範囲";
				paramTitileText [4].text = "攻撃速度";

				tmpData = GetState.GetItemGreadNum (tmpData, tmpData [16] + 1, false);

				afterParam[0] =tmpData [1];
				afterParam[1] = tmpData [2];
				afterParam[2] = tmpData [3];
				afterParam[3] =tmpData [4];
				afterParam[4] = tmpData [5];
			}

			// This loop runs in the item branch even when the dialog stays hidden.
			for (int i = 0; i < 5; i++)
			{
				SetParam(i);
			}
		}

		}


	/// <summary>
	/// Counts 0 to 3 need item 0, counts 4 to 6 item 1, and 7 or more item 2; a count of 5 checks
	/// KyoukaItem_1. kyoukaItemID is set even when the check fails, and each failure shows its own
	/// alert: 8, 9 or 10.
	/// </summary>
	bool ChakeHaveKyoukaItem(int kyoukaKaisuu){

		bool haveItemFlg = false;

		if (kyoukaKaisuu < 4) {
			kyoukaItemID = 0;

			if (PlayerPrefs.GetInt ("KyoukaItem_0") > 0) {
				haveItemFlg = true;
			} else {
				setting.ararrtControoler.ShowArrart (8);
			}
		} else if (kyoukaKaisuu < 7) {
			kyoukaItemID = 1;

			if (PlayerPrefs.GetInt ("KyoukaItem_1") > 0) {
				haveItemFlg = true;
			} else {
				setting.ararrtControoler.ShowArrart (9);
			}
		}else{
			kyoukaItemID = 2;

			if (PlayerPrefs.GetInt ("KyoukaItem_2") > 0) {
				haveItemFlg = true;
			} else {
				setting.ararrtControoler.ShowArrart (10);
			}
		}

		return haveItemFlg;
	}

    
}
