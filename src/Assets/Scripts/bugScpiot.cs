/*
 * Debug-menu button handlers that edit saved progress in PlayerPrefs and shared GlobalParam
 * values, showing some new totals in UI Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class bugScpiot : MonoBehaviour {

	/// <summary>
	/// Mirrors whether debugWindow is shown; it starts false, so the first DebugWindow call
	/// activates the window.
	/// </summary>
	bool windowFlg = false;

	public GameObject debugWindow;
	 public Text[] text;
	public Text clearArea;
	public Text LevelText;

	public void DetaReset(){
		PlayerPrefs.DeleteAll ();
		// Clearing every key first means Home loads with no saved data.
		Application.LoadLevel ("Home");
	}

	public void GoldGet () {
		GlobalParam.haveGem += 1000;

	}

	public void ReserGold () {
		PlayerPrefs.SetInt ("HaveSoul", 0);
	}

	public void SPGet () {
		PlayerPrefs.SetInt ("SpecialPoints", 1000);
	}


	public void DemonPower () {
		PlayerPrefs.SetInt ("UnlockPoint", PlayerPrefs.GetInt ("UnlockPoint") + 1);
	}

	public void DebugWindow () {
		if (windowFlg) {
			debugWindow.SetActive (false);
			windowFlg = false;
		} else {
			debugWindow.SetActive (true);
			windowFlg = true;
		}
	}

	/// <summary>
	/// num indexes both GlobalParam.debugFlg and text, so each button's slot must exist in both
	/// arrays.
	/// </summary>
	public void BattleDebug (int num) {
		if(GlobalParam.debugFlg[num]){
			GlobalParam.debugFlg [num] = false;
			text [num].text = "OFF";
		}else{
			GlobalParam.debugFlg [num] = true;
			text [num].text = "ON";
		}
	}

	public void AreaPlus (int num) {
		PlayerPrefs.SetInt ("LastClearArea", PlayerPrefs.GetInt ("LastClearArea") + num);
		clearArea.text = "エリア " + PlayerPrefs.GetInt ("LastClearArea") + " : pt " + PlayerPrefs.GetInt ("UnlockPoint");
	}

	public void Level (int num) {
		PlayerPrefs.SetInt ("PlayerLevel", PlayerPrefs.GetInt ("PlayerLevel") + num);
		PlayerPrefs.SetInt ("UnlockPoint", PlayerPrefs.GetInt ("UnlockPoint") + num);
		LevelText.text = "レベル " + PlayerPrefs.GetInt ("PlayerLevel");
	}

	public void AddGold () {
		PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") + 1000);
		GlobalParam.haveGem += 100;
	}


}
