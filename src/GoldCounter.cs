/*
 * Shows either the demon power or the gem count in a UI Text, picked by demonPointFlg, and each
 * frame moves the shown value a step toward the global value so changes roll up or down instead of
 * jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldCounter : MonoBehaviour {

	private int tmpGold;
	public Text goldText;
	public bool demonPointFlg;

	void Start(){
		if (demonPointFlg) {
			tmpGold = GlobalParam.HaveDemonsPower;
		} else {
			// Gems start from the saved "Gem" value, but later frames chase GlobalParam.haveGem.
			tmpGold = PlayerPrefs.GetInt ("Gem");
		}
		goldText.text = tmpGold.ToString ();
	}

	void Update(){
		if (demonPointFlg) {
			if (GlobalParam.HaveDemonsPower != tmpGold) {
				DoGoldCounter ();
			}
		} else {
			if (GlobalParam.haveGem != tmpGold) {
				DoGoldCounter ();
			}
		}

	}

	private void DoGoldCounter(){

		float getNum = GlobalParam.haveGem - tmpGold;
		if (demonPointFlg) {
			getNum = GlobalParam.HaveDemonsPower - tmpGold;
		}
		// The step grows with the gap: a gap of 250 adds 50 per frame, giving gaps of 200, 150,
		// and so on. No step exceeds the gap.
		if (getNum > 0) {
			if (getNum < 10) {
				tmpGold++;
			}else if(getNum < 100){
				tmpGold += 5;
			}else if(getNum < 1000){
				tmpGold += 50;
			}else if(getNum < 10000){
				tmpGold += 500;
			}else{
				tmpGold += 5000;
			}
		} else if (getNum < 0) {
			if (getNum > -10) {
				tmpGold--;
			}else if(getNum > -100){
				tmpGold -= 5;
			}else if(getNum > -1000){
				tmpGold -= 50;
			}else if(getNum > -10000){
				tmpGold -= 500;
			}else{
				tmpGold -= 5000;
			}
		}
		goldText.text = tmpGold.ToString ();
	}
}
