/*
 * Buys one unit of a shop item. ByuButton spends salePoint from PlayerPrefs "Gem", raises the
 * stored count picked by itemID, and refreshes the matching counter text and object on the home
 * controller. Counts stop at 99, and gems are deducted only when a count was actually raised;
 * otherwise alert 14 is shown. Nothing happens while windowOpenFlg[1] is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialItemPlate : MonoBehaviour
{
	public int itemID;
	public int salePoint;
	public SettingManerger setting;
	public Image iconSprite;

	public void ByuButton()
	{
		if (!GlobalParam.windowOpenFlg [1]) {
			// With 50 gems a price of 30 passes; with 20 gems it fails and shows alert 14.
			if (PlayerPrefs.GetInt ("Gem") >= salePoint) {
				// Stays false when the chosen count is already 99 or itemID is outside 0–4, so no
				// gems are spent.
				bool setFlg = false;
				switch (itemID) {
				case 0:
					// Items 0–2 are stored under KyoukaItem_ keys and shown in the kyouka window;
					// items 3–4 use HealItem_ keys shown on the home controller.
					if (PlayerPrefs.GetInt ("KyoukaItem_0") < 99) {
						setFlg = true;
						PlayerPrefs.SetInt ("KyoukaItem_0", PlayerPrefs.GetInt ("KyoukaItem_0") + 1);
						setting.homeControoler.kyoukaWindow.kyoukaItemObj [0].Play ();
						setting.homeControoler.kyoukaWindow.kyoukaItemNum [0].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_0");
					}
					break;
				case 1:
					if (PlayerPrefs.GetInt ("KyoukaItem_1") < 99) {
						setFlg = true;
						PlayerPrefs.SetInt ("KyoukaItem_1", PlayerPrefs.GetInt ("KyoukaItem_1") + 1);
						setting.homeControoler.kyoukaWindow.kyoukaItemObj [1].Play ();
						setting.homeControoler.kyoukaWindow.kyoukaItemNum [1].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_1");
					}
					break;
				case 2:
					if (PlayerPrefs.GetInt ("KyoukaItem_2") < 99) {
						setFlg = true;
						PlayerPrefs.SetInt ("KyoukaItem_2", PlayerPrefs.GetInt ("KyoukaItem_2") + 1);
						setting.homeControoler.kyoukaWindow.kyoukaItemObj [2].Play ();
						setting.homeControoler.kyoukaWindow.kyoukaItemNum [2].text = "x" + 
							PlayerPrefs.GetInt ("KyoukaItem_2");
					}
					break;
				case 3:
					if (PlayerPrefs.GetInt ("HealItem_0") < 99) {
						setFlg = true;
						PlayerPrefs.SetInt ("HealItem_0", PlayerPrefs.GetInt ("HealItem_0") + 1);
						setting.homeControoler.healItemObj [0].Play ();
						setting.homeControoler.healItemNum [0].text = "x" + PlayerPrefs.GetInt ("HealItem_0");
					}
					break;
				case 4:
					if (PlayerPrefs.GetInt ("HealItem_1") < 99) {
						setFlg = true;
						PlayerPrefs.SetInt ("HealItem_1", PlayerPrefs.GetInt ("HealItem_1") + 1);
						setting.homeControoler.healItemObj [1].Play ();
						setting.homeControoler.healItemNum [1].text = "x" + PlayerPrefs.GetInt ("HealItem_1");
					}
					break;
				}

				if (setFlg) {
					// Deducted only after the count was raised, then read back so
					// GlobalParam.haveGem matches the stored value.
					PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") - salePoint);
					GlobalParam.haveGem = PlayerPrefs.GetInt ("Gem");
					// Assigned before ShowArrart(13) so the item id is already in place when the
					// alert is shown.
					setting.ararrtControoler.arrartParam = itemID;
					setting.ararrtControoler.ShowArrart (13);
				} else {
					setting.ararrtControoler.ShowArrart (14);
				}
			} else {
				setting.ararrtControoler.ShowArrart (14);
			}
		}
	}
}
