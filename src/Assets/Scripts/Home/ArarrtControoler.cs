/*
 * Shows a short timed alert popup. ShowArrart takes a numeric type and sets the popup's message,
 * text colour and sound for that type. It then plays the window's DOTween animation from the start
 * and schedules HideArrart, which plays the same animation backwards. Other classes, such as the
 * upgrade dialog below, call it with fixed type numbers, so the case numbers work as a message
 * table and must keep their meaning.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ArarrtControoler : MonoBehaviour {
	public GameObject arrartWindow;

	public int arrartParam;

	public SettingManerger setting;

	/// <summary>
	/// Cases 13, 17 and 19 use entry 0, cases 12 and 16 use entry 2, and every other case uses
	/// entry 1, so the array needs at least three entries.
	/// </summary>
	public Color[] arrartColor;

	public void ShowArrart(int type){
		arrartWindow.SetActive (true);
		// DORestart replays the show tween from its beginning, so an alert raised while another is
		// visible restarts the animation.
		arrartWindow.GetComponent<DOTweenAnimation> ().DORestart ();

		// Cancelling first leaves only one hide pending; without it an earlier call's timer could
		// hide a newer alert early. The name must match HideArrart exactly, because Invoke finds
		// the method by its string name.
		CancelInvoke ("HideArrart");
		Invoke ("HideArrart", 1.5f);

		// A type with no case still shows the window and hides it later, but keeps the text and
		// colour the previous alert left. GetComponentInChildren returns the first Text found on
		// the window or its children, so that Text must be the message label.
		switch(type){
		case 0:
			// Sound 3 with colour 1 is the pairing every case uses except 12, 13, 16, 17 and 19.
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "同じ種類のアクセサリーは２つ以上装備できません";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 1:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "同じ種類のスキルは２つ以上装備できません";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 2:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "ゴールドが足りません";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 3:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "装備品かスキルがいっぱいです。いらない装備品かスキルを売却してください";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 4:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "ブラッドポイントが足りません";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
            case 5:
                setting.soundController.SoundPlay(3);
			arrartWindow.GetComponentInChildren<Text>().text = "全ての報酬を受け取ってください";
			arrartWindow.GetComponentInChildren<Text>().color = arrartColor [1];
			break;
		case 6:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "動画の読み込みに失敗しました";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 7:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "これ以上強化できません";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 8:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "この装備を強化するには\n強化石の欠片が必要です";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 9:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "この装備を強化するには\n強化石が必要です";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 10:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "この装備を強化するには\n上質な強化石が必要です";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 11:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "鍛冶屋はフロア8まで\nクリアすると利用できます";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 12:
			setting.soundController.SoundPlay (10);
			arrartWindow.GetComponentInChildren<Text> ().text = "200ゴールド獲得しました！";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [2];
			break;
		case 13:
			setting.soundController.SoundPlay (9);
			arrartWindow.GetComponentInChildren<Text> ().text = "購入しました！";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [0];
			break;
		case 14:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "ゴールドが足りません！";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 15:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "これ以上このアイテムを持てません";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 16:
			setting.soundController.SoundPlay (10);
			arrartWindow.GetComponentInChildren<Text> ().text = "報酬が3倍になりました！";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [2];
			break;
		case 17:
			setting.soundController.SoundPlay (1);
			arrartWindow.GetComponentInChildren<Text> ().text = "<color=#ffcc00>鍛冶屋</color>\n" +
				"が利用できるようになりました";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [0];

			// Replaces the 1.5 second timer set above with a 2 second one; without the cancel, the
			// earlier timer would still hide this message at 1.5 seconds.
			CancelInvoke ("HideArrart");
			Invoke ("HideArrart", 2f);
			break;
		case 18:
			setting.soundController.SoundPlay (3);
			arrartWindow.GetComponentInChildren<Text> ().text = "フロア5までクリアすると\nランカーに挑戦できるようになります";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [1];
			break;
		case 19:
			setting.soundController.SoundPlay (1);
			arrartWindow.GetComponentInChildren<Text> ().text = "アビリティポイントを<color=#ffcc00>10</color>獲得した！";
			arrartWindow.GetComponentInChildren<Text> ().color = arrartColor [0];
			break;

		}
	}

	/// <summary>
	/// Only reverses the tween and leaves the window object active; the next ShowArrart runs the
	/// tween forward again.
	/// </summary>
	void HideArrart(){
		arrartWindow.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
	}
}
