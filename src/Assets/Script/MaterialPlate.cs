/*
 * Fills one scroller cell with a skill or material item and handles taps on its button.
 * InstancePlate draws an owned skill by list index, InstanceEquipPlate draws the skill saved in an
 * equip slot, InstanceItemPlate draws a material, and InstancePlateSkillGatya draws a raw skill
 * array. All but the last call SetWindowType first, which copies windowType and equipPos into
 * type, BuyFlg and parkEquipPos. Button then branches on those values to strengthen, confirm a
 * material, sell, equip or unequip. Equip slots persist in PlayerPrefs under "EquipeSkill_" plus
 * the slot number, and -1 marks a slot as empty.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class MaterialPlate : EnhancedScrollerCellView
{
	public int skillIndex;
	public int posIndex;
	/// <summary>
	/// Equip slot this plate edits. It is appended to "EquipeSkill_" to form the PlayerPrefs key.
	/// </summary>
	public int parkEquipPos;
	/// <summary>
	/// True only when windowType is 1. It makes the button show the gem price and makes a tap sell
	/// the skill.
	/// </summary>
	public bool BuyFlg;
	public Text button;
	public SkillWindow skillWindow;
	public Image[] iconSprite;
	public Text[] buttonText;
	public Text[] text;
	/// <summary>
	/// Mode that Button reads. It is copied from windowType, but InstanceEquipPlate forces it to 1
	/// so that a tap unequips.
	/// </summary>
	int type;
	public Text recastTime;
	public SettingManerger setting;
	/// <summary>
	/// Chooses where the type 3 branch reads dataIndex from: owned skills when true, owned
	/// materials when false.
	/// </summary>
	public bool skillFlg;
	//一覧の種類 0:装備 1:売却 2:リザルト 3:鍛冶屋
	public int windowType;
	public int equipPos;

	//一覧から渡された種類と装備位置
	void SetWindowType()
	{
		type = windowType;
		BuyFlg = (windowType == 1);
		parkEquipPos = equipPos;
	}

	public void InstancePlate(int _skillIndex,int _posIndex)
	{
		// Runs first so that BuyFlg is current before the button label below is chosen.
		SetWindowType ();
		posIndex = _posIndex;
		skillIndex = _skillIndex;
		if (GlobalParam.langage == 0) {
			text[0].text = PlayerData.SkillNameJp[GetState.haveSkillDataList [skillIndex].skillID] + " ";
		} else {
			text[0].text = PlayerData.SkillNameEn[GetState.haveSkillDataList [skillIndex].skillID] + " ";
		}
		text[1].text = AbirtyText.BuildSkillText(skillIndex,null);
		text[2].text = skillWindow.setting.reartyText[GetState.haveSkillDataList [skillIndex].rearty];
		text[2].color = skillWindow.setting.reartyColor[GetState.haveSkillDataList [skillIndex].rearty];

		iconSprite[0].sprite = skillWindow.setting.skillAtlas.sprite[GetState.haveSkillDataList [skillIndex].skillID];
		iconSprite[1].color = skillWindow.setting.reartyColor[GetState.haveSkillDataList [skillIndex].rearty];

		iconSprite[2].color = skillWindow.setting.reartyColor[GetState.haveSkillDataList [skillIndex].rearty];

		// With langage 0, the price goes into a separate text and the default label is hidden.
		// Other languages write the price into the button's own text.
		if (GlobalParam.langage == 0) {
			if (BuyFlg) {
				buttonText [1].text = BuyPoint ().ToString ();
				buttonText [0].gameObject.SetActive (false);
				buttonText [1].gameObject.SetActive (true);
			} else {
				buttonText [0].gameObject.SetActive (true);
				buttonText [1].gameObject.SetActive (false);
				button.GetComponentInChildren<Text> ().text = "装備";
			}
		} else {
			if (BuyFlg) {				
				button.GetComponentInChildren<Text> ().text = "<color=#ffdd00>"+BuyPoint () + "</color>\ngrowth points";
			} else {
				button.GetComponentInChildren<Text> ().text = "Equip";
			}
		}

		// rechageTime is stored in hundredths of a second. For example, 1230 becomes 12.3, which
		// prints as 12 with F0.
		float skillTime = GetState.haveSkillDataList [skillIndex].rechageTime / 100f;
		recastTime.gameObject.SetActive (true);
		recastTime.text = "リキャストタイム: " + skillTime.ToString ("F0") + "秒";

    }
	/// <summary>
	/// The sell price grows with the square of rarity. rearty 2 gives 2*2*10+5 = 45, and rearty 0
	/// still gives 5.
	/// </summary>
	int BuyPoint()
	{
		return GetState.haveSkillDataList [skillIndex].rearty * 
			GetState.haveSkillDataList [skillIndex].rearty * 10 + 5;
	}

	public void  InstanceEquipPlate()
	{
		SetWindowType ();
		type = 1;
		// The HasKey test is needed because GetInt returns 0 for a missing key, which would
		// otherwise look like a saved index. A missing key and -1 both hide the plate.
		if (PlayerPrefs.GetInt ("EquipeSkill_" + parkEquipPos) == -1 ||
		    !PlayerPrefs.HasKey("EquipeSkill_" + parkEquipPos)) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
			// The unpacked array uses index 0 as the skill ID, 14 as rarity and 11 as recharge
			// time. These match the fields InstancePlate reads from haveSkillDataList.
			int[] data = GetState.SkillIndexData (PlayerPrefs.GetInt ("EquipeSkill_" + parkEquipPos));
			if (GlobalParam.langage == 0) {
				text [0].text = PlayerData.SkillNameJp [data [0]];
			} else {
				text [0].text = PlayerData.SkillNameEn [data [0]];
			}
			text[1].text = AbirtyText.BuildSkillText(-1,data);
			text[2].text = skillWindow.setting.reartyText[data[14]];
			text[2].color = skillWindow.setting.reartyColor[data[14]];

			iconSprite[0].sprite = skillWindow.setting.skillAtlas.sprite[data[0]];
			iconSprite[1].color = skillWindow.setting.reartyColor[data[14]];
			iconSprite[2].color = skillWindow.setting.reartyColor[data[14]];


			float skillTime = data [11] / 100f;
			recastTime.gameObject.SetActive (true);
			recastTime.text = "リキャストタイム: " + skillTime.ToString ("F0") + "秒";
		}
	}
	public void Button()
	{
		// Taps are ignored while window flag 2 is set.
		if (!GlobalParam.windowOpenFlg [2]) {

			// The first matching branch wins, in this order: strengthening (type 3), material
			// equip confirm, selling, skill equip, then unequip.
			if (type == 3) {
				int dataIndex;
				if (skillFlg) {
					dataIndex = GetState.haveSkillDataList [skillIndex].dataIndex;
				} else {
					dataIndex = GetState.haveMaterialDataList [posIndex].dataIndex;
				}
				setting.homeControoler.weaponLevelUpWindow.materialWindow.epuipeYesNoWindow.ShowKyoukaWindow (dataIndex, skillFlg);
			} else if (!skillFlg && type == 0) {
				setting.homeControoler.weaponLevelUpWindow.materialWindow.gameObject.SetActive (false);
				setting.homeControoler.weaponLevelUpWindow.materialWindow.epuipeYesNoWindow.ShowWindow (posIndex, parkEquipPos);
			} else if (BuyFlg) {
				// Deletes the sold skill's save record, credits its price and saves the new gem
				// total before the list is reopened.
				PlayerPrefs.DeleteKey ("SkillData" + GetState.haveSkillDataList [skillIndex].dataIndex);
				GlobalParam.haveGem += BuyPoint();
				PlayerPrefs.SetInt ("Gem", GlobalParam.haveGem);
				skillWindow.OpenBuyParkWindow ();

				skillWindow.setting.soundController.SoundPlay (9);
			}else if (type == 0) {
				bool setFlg = true;
				// Refuses a skill whose skillID already sits in another slot. The slot being
				// replaced is skipped, so the same skill can go back into its own slot.
				for (int i = 0; i < GetState.GetSkillEpuipeNum (); i++) {
					if (i != parkEquipPos && PlayerPrefs.GetInt ("EquipeSkill_" + i) != -1) {
						int[] data = GetState.SkillIndexData (PlayerPrefs.GetInt ("EquipeSkill_" + i));
						if (GetState.haveSkillDataList [skillIndex].skillID == data [0]) {
							setFlg = false;
							break;
						}
					}
				}
				if (setFlg) {
					PlayerPrefs.SetInt ("EquipeSkill_" + parkEquipPos, 
						GetState.haveSkillDataList [skillIndex].dataIndex);
					skillWindow.setting.homeControoler.OpenSkillSetWindow (false);
					skillWindow.setting.homeControoler.skillWindow.CloseSkillWindow (false);

					skillWindow.setting.soundController.SoundPlay (1);
				} else {
					// A duplicate was found, so alert 1 is shown and the slots stay unchanged.
					skillWindow.setting.ararrtControoler.ShowArrart (1);
				}
			} else if (type == 1)
			{
				skillWindow.setting.soundController.SoundPlay (1);
				// Writing -1 empties the slot, and InstanceEquipPlate then hides its plate.
				PlayerPrefs.SetInt ("EquipeSkill_" + parkEquipPos,-1);
				skillWindow.setting.homeControoler.OpenSkillSetWindow (false);
				skillWindow.setting.homeControoler.skillWindow.CloseSkillWindow (false);
			}
		}
	}
	//アイテムの一枚を表示する
	public void InstanceItemPlate(MaterialDataList data,int _posIndex)
	{
		SetWindowType ();
		posIndex = _posIndex;
		// Materials show their level and the Japanese item name whatever langage is set. The "+n"
		// suffix appears only when kyoukakaisuu is above zero.
		text [0].text = "Lv." + data.Level + " " + ItemData.ItemNameJp [data.ID];
		if (data.kyoukakaisuu > 0) {
			text [0].text += "+" + data.kyoukakaisuu;
		}
		text[2].text = setting.reartyText[data.rearty];
		text[2].color = setting.reartyColor[data.rearty];
		iconSprite[0].sprite = setting.MaterialAtlas.sprite[data.ID];
		iconSprite[1].color = setting.reartyColor[data.rearty];
		iconSprite[2].color = setting.reartyColor[data.rearty];
		// Materials have no recast time, so the label is hidden. The skill setups switch it back
		// on.
		recastTime.gameObject.SetActive (false);
	}
	/// <summary>
	/// Draws a skill from a raw data array without calling SetWindowType. BuyFlg, skillIndex and
	/// the price from BuyPoint therefore come from the plate's earlier setup.
	/// </summary>
	public void InstancePlateSkillGatya(int[] skillData)
	{
		
		if (GlobalParam.langage == 0) {
			text [0].text = PlayerData.SkillNameJp [skillData[0]] + " ";
		} else {
			text [0].text = PlayerData.SkillNameEn [skillData[0]] + " ";
		}
		text[1].text = AbirtyText.BuildSkillText(-1,skillData);
		text[2].text = skillWindow.setting.reartyText[skillData[14]];
		text[2].color = skillWindow.setting.reartyColor[skillData[14]];

		iconSprite[0].sprite = skillWindow.setting.skillAtlas.sprite[skillData[0]];
		iconSprite[1].color = skillWindow.setting.reartyColor[skillData[14]];

		iconSprite[2].color = skillWindow.setting.reartyColor[skillData[14]];

		if (GlobalParam.langage == 0) {
			if (BuyFlg) {
				buttonText [1].text = BuyPoint ().ToString ();
				buttonText [0].gameObject.SetActive (false);
				buttonText [1].gameObject.SetActive (true);
			} else {
				buttonText [0].gameObject.SetActive (true);
				buttonText [1].gameObject.SetActive (false);
				button.GetComponentInChildren<Text> ().text = "OK";
			}
		} else {
			if (BuyFlg) {				
				button.GetComponentInChildren<Text> ().text = "<color=#ffdd00>"+BuyPoint () + "</color>\ngrowth points";
			} else {
				button.GetComponentInChildren<Text> ().text = "Equip";
			}
		}

		float skillTime = skillData [11] / 100f;
		recastTime.gameObject.SetActive (true);
		recastTime.text = "リキャストタイム: " + skillTime.ToString ("F0") + "秒";

	}
}
