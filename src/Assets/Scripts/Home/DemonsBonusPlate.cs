/*
 * Fills one upgrade plate from PlayerData tables and from the level saved in PlayerPrefs under
 * "DemonPower" plus id, and routes its button to the home controller's yes/no dialog.
 * DemonsBonusWindow calls ShowPlate on each plate when it opens. Button then passes this plate's
 * id and current cost on, so the shown cost and the sent cost both come from
 * GetState.NeedDemonPower.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemonsBonusPlate : MonoBehaviour {

	/// <summary>
	/// Selects the row in bonusName, bonusText and bonusData and the saved key; the switch below
	/// formats ids 0 to 8, and any other id gets no value line.
	/// </summary>
	public int id;

	/// <summary>
	/// Slot 0 holds the name, 1 the description plus value, 2 the cost and 3 the level over its
	/// cap, so at least four entries are needed.
	/// </summary>
	public Text[] text;

	public SettingManerger setting;

	public Button button;

	public void ShowPlate(){
		text [0].text = PlayerData.bonusName [id];
		text [1].text = PlayerData.bonusText [id] + "\n\n";
		// bonusData[id, 2] is the cap that every level comparison below tests against.
		text [3].text = PlayerPrefs.GetInt ("DemonPower" + id) + "/" + PlayerData.bonusData [id, 2];

		// Each id turns the saved level into its shown value in its own way. Below the cap it
		// appends the current and next values joined by an arrow; at or above the cap it appends
		// only the current value. For example, id 4 at level 3 shows 15%UP → 20%UP, and id 2 at
		// level 3 shows 13 → 14.
		switch (id) {
		case 0:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower0") + 1) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower0") + 2) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>"+(PlayerPrefs.GetInt("DemonPower0")+1)+"</color>";
			}
			break;
		case 1:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower1") + 1) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower1") + 2) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>"+(PlayerPrefs.GetInt("DemonPower1")+1)+"</color>";
			}
			break;
		case 2:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower2") + 10) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower2") + 11) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>"+(PlayerPrefs.GetInt("DemonPower2")+10)+"</color>";
			}
			break;
		case 3:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>+" + GetState.GetWeaponDemonPowerBunas(PlayerPrefs.GetInt ("DemonPower3")) + "</color> → <color=#ffee88>+" + GetState.GetWeaponDemonPowerBunas(PlayerPrefs.GetInt ("DemonPower3") + 1) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>+"+GetState.GetWeaponDemonPowerBunas(PlayerPrefs.GetInt("DemonPower3"))+"</color>";
			}
			break;
		case 4:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + PlayerPrefs.GetInt ("DemonPower4")*5 + "%UP</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower4") + 1)*5 + "%UP</color>";
			}else{
				text[1].text += "<color=#ffee88>"+PlayerPrefs.GetInt("DemonPower4")*5+"%UP</color>";
			}
			break;
		case 5:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower5") + 10) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower5") + 11) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>"+(PlayerPrefs.GetInt("DemonPower5")+10)+"</color>";
			}
			break;
		case 6:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>+" + GetState.GetMagicDemonPowerBunas(PlayerPrefs.GetInt("DemonPower6")) + "</color> → <color=#ffee88>+" + GetState.GetMagicDemonPowerBunas(PlayerPrefs.GetInt("DemonPower6")+1) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>+"+GetState.GetMagicDemonPowerBunas(PlayerPrefs.GetInt("DemonPower6"))+"</color>";
			}
			break;
		case 7:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + PlayerPrefs.GetInt ("DemonPower7") + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower7") + 1) + "</color>";
			}else{
				text[1].text += "<color=#ffee88>"+PlayerPrefs.GetInt("DemonPower7")+"</color>";
			}
			break;
		case 8:
			if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id)) {
				text [1].text += "<color=#ffee88>" + PlayerPrefs.GetInt ("DemonPower8")*10 + "%UP</color> → <color=#ffee88>" + (PlayerPrefs.GetInt ("DemonPower8") + 1)*10 + "%UP</color>";
			}else{				
				text[1].text += "<color=#ffee88>"+PlayerPrefs.GetInt("DemonPower8")*10+"%UP</color>";
			}
			break;
		}

		text [2].text = GetState.NeedDemonPower (id) + "";

		// A cap of -1 keeps the button enabled at any level, though the value line above shows no
		// arrow then, because -1 is not above a level of zero or more.
		if (PlayerData.bonusData [id, 2] > PlayerPrefs.GetInt ("DemonPower" + id) || PlayerData.bonusData [id, 2] == -1) {
			button.enabled = true;
			button.GetComponent<Image> ().color = setting.ButtonColor [0];
		} else {
			// Disabling the Button component blocks clicks; the cost then reads "-" and the image
			// takes the second ButtonColor entry.
			button.enabled = false;
			text [2].text = "-";
			button.GetComponent<Image> ().color = setting.ButtonColor [1];
			button.GetComponentInChildren<Text> ().text = "これ以上\n強化できません";
		}
	}

	public void Button(){

		// Clears the first window-open flag before the dialog opens, then passes mode 2 with this
		// id and the current cost.
		GlobalParam.windowOpenFlg [0] = false;
		setting.homeControoler.OpenYesNoWindow (2, id, GetState.NeedDemonPower (id));
	}
}
