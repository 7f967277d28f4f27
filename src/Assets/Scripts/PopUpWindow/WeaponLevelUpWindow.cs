/*
 * Fills a detail panel for the unit in GlobalParam.unitID: portrait, level and EXP from
 * PlayerPrefs, stats derived from a level coefficient, the unique skill in slot 0, and the
 * equipped material and skill slots read from PlayerPrefs keys. ShowMaterialWindow is the full
 * refresh and calls ShowUniqSkill and ShowSkills. The slot buttons hide this window and pass a
 * slot number to MaterialWindow or SkillWindow. GlobalParam.windowOpenFlg[1] is shared state:
 * ShowUnitAbirty sets it, and while it is true CloseWindow and the slot buttons do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponLevelUpWindow : MonoBehaviour
{
	public SettingManerger setting;
	public Image[] materialSprite;
	public Image[] materialShaineSprite;
	public GameObject[] materilaButton;
	public Sprite materialAddSprite;
	public Text materialKoukaText;
	public MaterialWindow materialWindow;
	public GameObject  levelUpNumObj;
	public Text[] reartyText;
	private int needSoul;
	private int needMagicSoul;
	public GameObject canvas;
	public Text[] materialNameText;
	public Image icon;
	public Text[] paramText;
	public  Sprite[] unitSprite;
	public Vector3[] levelUpObjPos;
	public Image[] skillSprite;
	public Image[] skillShaineSprite;
	public GameObject[] skillButton;
	public Text [] skillReartyText;
	public Text [] skillNameText;
	public SkillWindow skillWindow;
	public UnitAbrityWindow unitAbrityWindow;
	public Text [] UniqSkillText;
	public Image uniqSkillSprite;

	public void ShowWindow()
	{
		gameObject.SetActive (true);


	}

	public void ShowMaterialWindow()
	{
		gameObject.SetActive (true);

		icon.sprite = unitSprite[GlobalParam.unitID];



		// The coefficient is computed once from the stored level and feeds the ATK, DEF and HP
		// lines, each called with the same second argument 0.
		int keisuu = GetState.GetLevelKeisuu (PlayerPrefs.GetInt("PlayerLevel"));

		paramText [0].text = PlayerData.UnitNameJP [GlobalParam.unitID];
		// PlayerLevel is stored zero-based, so a stored 4 displays as 5.
		paramText [1].text = (PlayerPrefs.GetInt ("PlayerLevel") + 1).ToString();
		paramText [2].text = PlayerPrefs.GetInt ("NowEXP") + " / " + GetState.GetNextEXP (PlayerPrefs.GetInt ("PlayerLevel"));
		paramText[3].text = GetLikeWeapon();
		paramText [4].text = GetState.GetATK (keisuu, 0).ToString();
		paramText [5].text = GetState.GetDEF (keisuu, 0).ToString ();
		paramText [6].text = GetState.GetHP (keisuu, 0).ToString ();
		// Range is shown as a whole percentage: 1.234 becomes 123.4, and Floor drops the fraction
		// to 123.
		paramText [7].text = ((int)Mathf.Floor (GlobalParam.attackRage * 100)).ToString ();
		// Speed is shown as 50 minus the value in hundredths: 0.3 gives 50 - 30 = 20, so a smaller
		// attackSpeed shows a larger number. The int cast truncates the hundredths.
		paramText [8].text = (50 - (int)(GlobalParam.attackSpeed * 100)).ToString ();
		ShowUniqSkill ();
		// Only the first GetMaterialEpuipeNum slots are refreshed. A stored -1 marks an empty
		// slot.
		for (int i = 0; i < GetState.GetMaterialEpuipeNum (); i++) 
		{

			materilaButton [i].SetActive (true);

			if (PlayerPrefs.GetInt ("EpuipeMaterial_" + i) != -1) 
			{
				int[] _dataBace = GetState.ItemDatas (PlayerPrefs.GetInt ("EpuipeMaterial_" + i));
				materialShaineSprite [i].enabled = true;
				Vector3 _scale = new Vector3 (1f, 1f, 1f);

				// Index 12 of the item record is the rearty index that picks the glow colour, the
				// label and this scale. Rearty 0 shrinks the glow to 0.8, rearty 4 grows it to
				// 1.8, and any value outside 0 to 4 keeps a scale of 1.
				switch (_dataBace [12]) 
				{
					case 0:
						_scale *= 0.8f;
						break;
					case 1:
						_scale *= 1f;
						break;
					case 2:
						_scale *= 1.25f;
						break;
					case 3:
						_scale *= 1.5f;
						break;
					case 4:
						_scale *= 1.8f;
						break;
				}
					
				reartyText [i].gameObject.SetActive (true);
				materialSprite [i].sprite = setting.MaterialAtlas.sprite [_dataBace [0]];
				materialShaineSprite [i].color = materialWindow.setting.reartyColor [_dataBace [12]];
				materialShaineSprite [i].transform.localScale = _scale;
				reartyText [i].text = setting.reartyText [_dataBace [12]];
				reartyText [i].color = setting.reartyColor [_dataBace [12]];
				// The label is the level from index 13, a line break, then the name looked up by
				// index 0. For example, level 3 with index 16 equal to 2 ends up as "Lv.3", a line
				// break, then the name followed by "+2".
				materialNameText [i].text = "Lv." + _dataBace [13] + "\n" + ItemData.ItemNameJp [_dataBace [0]];
				materialNameText [i].color = materialWindow.setting.reartyColor [_dataBace [12]];



				if (_dataBace [16] > 0) 
				{
					materialNameText [i].text += "+" + _dataBace [16];
				}
			} 
			else 
			{
				// An empty slot shows the add sprite and a placeholder label, and hides the glow
				// and the rearty text.
				materialSprite [i].sprite = materialAddSprite;
				materialShaineSprite [i].enabled = false;
				reartyText [i].gameObject.SetActive (false);
				materialNameText [i].text = "未装備";

			}
		}
			
		ShowSkills ();
	}

	private string GetLikeWeapon()
	{
		string likeWeapon = string.Empty;

		switch (PlayerData.UnitDatas [GlobalParam.unitID, 6]) 
		{
			case -1:
				likeWeapon = "なし";
				break;

			case 0:
				likeWeapon = "剣";
				break;

			case 1:
				likeWeapon = "短剣";
				break;

			case 2:
				likeWeapon = "斧";
				break;

			case 3:
				likeWeapon = "槍";
				break;
		}

		return likeWeapon;
	}
	/// <summary>
	/// Plays sound 7, parents a copy of levelUpNumObj to the canvas at levelUpObjPos[type], floats
	/// it upward at 100 units per second and destroys it after 2 seconds. type must be a valid
	/// index into levelUpObjPos.
	/// </summary>
	private void StartLevelUpEff(int type)
	{
		setting.soundController.SoundPlay (7);
	
		GameObject _instance = Instantiate (levelUpNumObj);
		_instance.transform.parent = canvas.transform;
		_instance.transform.localPosition = levelUpObjPos[type];

		_instance.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 100);
		Destroy (_instance, 2f);
	}

	/// <summary>
	/// Does nothing while windowOpenFlg[1] is set, so an ability window opened over this one must
	/// clear the flag first.
	/// </summary>
	public void CloseWindow()
	{
		if (!GlobalParam.windowOpenFlg [1]) 
		{
			gameObject.SetActive (false);
		}
	}

	public void MaterialChangeButton(int num)
	{
		if (!GlobalParam.windowOpenFlg [1]) 
		{
			gameObject.SetActive (false);
			setting.soundController.SoundPlay (0);
			// The window hides itself before MaterialWindow opens for slot num. The second
			// argument is always 0 from here.
			materialWindow.OpenWindow (num,0);
		}
	}

	void ShowSkills()
	{
		// The loop starts at 1 because slot 0 is the unique skill drawn by ShowUniqSkill. Buttons
		// at or beyond GetSkillEpuipeNum are hidden.
		for (int i = 1; i < skillButton.Length; i++) 
		{
			if (i < GetState.GetSkillEpuipeNum ()) 
			{
				skillButton [i].gameObject.SetActive (true);

				// HasKey is needed because GetInt returns 0 for a missing key, which would
				// otherwise read as equipped skill index 0.
				if (PlayerPrefs.GetInt ("EquipeSkill_" + i) != -1 && PlayerPrefs.HasKey ("EquipeSkill_" + i)) 
				{
					int[] _data = GetState.SkillIndexData (PlayerPrefs.GetInt ("EquipeSkill_" + i));

					Vector3 _scale = new Vector3 (1f, 1f, 1f);

					switch (_data [14]) 
					{
						case 0:
							_scale *= 0.8f;
							break;
						case 1:
							_scale *= 1f;
							break;
						case 2:
							_scale *= 1.25f;
							break;
						case 3:
							_scale *= 1.5f;
							break;
						case 4:
							_scale *= 1.8f;
							break;
					}

					skillShaineSprite [i].transform.localScale = _scale;
					skillReartyText [i].gameObject.SetActive (true);
					skillShaineSprite [i].enabled = true;
					skillSprite [i].sprite = setting.skillAtlas.sprite [_data [0]];
					skillShaineSprite [i].color = setting.reartyColor [_data [14]];
					skillReartyText [i].text = setting.reartyText [_data [14]];
					skillReartyText [i].color = setting.reartyColor [_data [14]];
					// The label is the level from index 16 and the name from index 0. A positive
					// index 1 adds a "+n" suffix, and index 14 picks the scale, colour and rearty
					// text, as for materials.
					skillNameText[i].text = "Lv."+_data[16]+ " " +PlayerData.SkillNameJp[_data[0]];
					if (_data [1] > 0) 
					{
						skillNameText [i].text += "+" + _data [1];
					}
					skillNameText[i].color = setting.reartyColor [_data [14]];
				} 
				else 
				{
					skillSprite [i].sprite = materialAddSprite;
					skillShaineSprite [i].enabled = false;
					skillReartyText [i].gameObject.SetActive (false);
					skillNameText [i].text = "未装備";
				}
			} 
			else 
			{
				skillButton [i].gameObject.SetActive (false);
			}
		}

	}

	public void SetSkillButton(int buttonNum)
	{
		if (!GlobalParam.windowOpenFlg [1]) 
		{
			gameObject.SetActive (false);
			skillWindow.OpenWindow (buttonNum,0);
			setting.soundController.SoundPlay( 0);
		}
	}

	public void ShowUnitAbirty()
	{
		setting.soundController.SoundPlay( 0);
		// Raising windowOpenFlg[1] blocks this window's buttons and both YesNo buttons until
		// something clears it.
		GlobalParam.windowOpenFlg [1] = true;
		// The scroll position is reset through the home controller's weaponLevelUpWindow before
		// the window opens for the current unit.
		setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.scroolPos = 0f;
		unitAbrityWindow.OpenWindow (GlobalParam.unitID);
	}

	private void ShowUniqSkill()
	{
		// Slot 0 is read without a -1 or HasKey check, unlike the other skill slots.
		int[] _data = GetState.SkillIndexData (PlayerPrefs.GetInt ("EquipeSkill_0"));

		UniqSkillText [0].text = PlayerData.SkillNameJp [_data [0]];
		uniqSkillSprite.sprite = setting.skillAtlas.sprite [_data [0]];

		UniqSkillText [1].text = AbirtyText.BuildSkillText (-1, _data);

		// Index 11 is divided by 100 with integer division, so 1250 shows as 12 seconds.
		UniqSkillText [2].text = "リキャストタイム: " + (_data [11] / 100) + "秒";
	}

}
