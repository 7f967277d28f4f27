/*
 * Scroller cell for one floor: it shows the floor number counted from one, colours cleared floors
 * apart and opens the start confirmation.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

using UnityEngine.UI;

public class DungeonPlate : EnhancedScrollerCellView {

	public SettingManerger setting;

	public Text text;

	int index;

	public Image plate;
	public Color[] color;

	public void ShowPlate(int num){
		index = num;
		text.text = (index + 1) + "階";

		// Indices up to LastClearArea use color[0]; the next floor, and every floor when no key
		// exists, use color[1].
		if (PlayerPrefs.HasKey ("LastClearArea") && PlayerPrefs.GetInt ("LastClearArea") >= num) {
			plate.color = color [0];
		} else {
			plate.color = color [1];
		}
	}

	public void GameStartButton(){
		setting.soundController.SoundPlay (0);

		setting.homeControoler.dungeonControoler.gameObject.SetActive (false);

		setting.yesNoButtonControoler.ShowYesNoWindow (1,index, 0);
	}
}
