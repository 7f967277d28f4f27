/*
 * Passes a help button's ID straight to the tutorial window to show that text.
 */
using UnityEngine;

//ヘルプボタンの項目をチュートリアルの窓で見せる
public class HelpControoler : MonoBehaviour {

	public TyutorealControoler tyutorealControoler;

	public void ShowTextList(int helpID)
	{
		tyutorealControoler.CallShowText(helpID);
	}
}
