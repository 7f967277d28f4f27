/*
 * Shows a game over in two stages. On the first call, ShowWindow(false) hands over to a retry
 * panel when an ad, a resurrect charge or an unused continue is available. Otherwise, or when
 * CloseRetryWindow calls ShowWindow(true), it shows a result panel with the last clear, the time
 * and demon points, revealed one line at a time. The buttons spend a retry or the continue, or
 * bank the points and return control to GameControoler.BackHomeButton.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameOverWindow : MonoBehaviour
{
	public GameControoler gameControooler;
	public Text[] text;
	public GameObject retryButton;
	public Text[] resultButtonText;
	public Text hintText;
	private int point;
	public GameObject adMoviewButton;
	public GameObject retryWindow;
	private bool ShowEndFlg;

	/// <summary>
	/// Pool of hint lines; one is picked at random each time the result panel opens.
	/// </summary>
	string[] HintTextJP = {
		"ステージスキップすればそれだけトータルクリアタイムを短縮でき、獲得できるブラッドポイントなどの報酬が多くなる",
		"ステージを早くクリアするほど多くのステージをスキップすることができるようになる",
		"ステージスキップをするとゲーム難易度は上がるが、ドロップする魔石のレベルも上がる",
		"敵の攻撃がヒットする直前に通常攻撃をするとパリィが発生する",
		"パリィを使えば敵を倒す時間を短くできる",
		"攻撃に予備動作がある敵はパリィを狙える",

		"攻撃ボタンを押しっぱなしにすると連続攻撃\n連続攻撃はジャンプ中にも可能",
		"ジャンプ攻撃は移動しながら攻撃することができる\n敵の遠距離攻撃を弾き返しながら進みたい時などに有効だ",
		"ジャンプ攻撃は攻撃ヒット時の敵のノックバック距離が短くなるので間合いを詰めながら攻撃できる",
		"敵が撃ってくる遠距離攻撃は通常攻撃で弾き返すことができる",
		"敵に与えるダメージは敵に近いほど大きくなる\nなるべく敵を引きつけて攻撃しろ",
		"稀に現れる商人は倒すと魔石を必ず落とす",

	};

	public void ShowWindow(bool ShowGameoverWindowFlg)
	{
		bool adButtonFlg = false;
		// Only the first showing offers a retry. ShowWindow(true) skips straight to the results.
		if (!ShowGameoverWindowFlg)
		{
			if (gameControooler.setting.aDController.unityAdsButton.CheckGameOverAdButton())
			{
				adMoviewButton.SetActive(true);
				adButtonFlg = true;
			}
			else
			{
				adMoviewButton.SetActive(false);
			}
			if (PlayerPrefs.GetInt("RetryNum") > 0)
			{
				retryButton.SetActive(true);
				resultButtonText[1].gameObject.SetActive(true);
				resultButtonText[1].text = "リザレクト\n残り回数 " + PlayerPrefs.GetInt("RetryNum");
				adButtonFlg = true;
			}
			else if (PlayerPrefs.GetInt("ContenueNum") == 0)
			{
				retryButton.SetActive(true);
				resultButtonText[0].gameObject.SetActive(true);
				// The continue costs half the souls, truncated; 101 souls shows 50.
				resultButtonText[0].text = ((int)(gameControooler.setting.battleViwe.getSoulNum*0.5f)).ToString();
				adButtonFlg = true;
			}
			else
			{
				retryButton.SetActive(false);
			}
		}

		// When any retry option exists, the retry panel replaces this window.
		if (adButtonFlg)
		{
			retryWindow.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			retryWindow.SetActive(false);
			if (PlayerPrefs.GetFloat("LastClearTime") > 0)
			{
				// Stage shown 1-based as "stage - area"; a time of 125.7 s shows "02:05".
				text[0].text = (PlayerPrefs.GetInt("LastClearStage") + 1) + " - " + (PlayerPrefs.GetInt("LastClearStageArea") + 1);
				text[1].text = Mathf.Floor(PlayerPrefs.GetFloat("LastClearTime")/60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetFloat("LastClearTime")%60).ToString("00");
				point = GetState.GetDemonPoint();
				text[2].text = "+" + point;
			}
			else
			{
				text[0].text = " - ";
				text[1].text = "-";
				point = GetState.GetDemonPoint();
				text[2].text = "+" + point;
			}
			if (PlayerPrefs.GetInt("TrainingTyutorealFlg5") == 0)
			{
				retryButton.SetActive(false);
				adMoviewButton.SetActive(false);
			}
			// Lines appear 0.35 s apart, each with a sound.
			Invoke("ShowText1", 0.35f);
			Invoke("ShowText2", 0.7f);
			Invoke("ShowText3", 1.05f);
			hintText.text = HintTextJP[Random.Range(0, HintTextJP.Length)];

		}
	}

	private void ShowText1()
	{
		text[0].gameObject.SetActive(true);
		gameControooler.setting.soundController.SoundPlay(5);
	}

	private void ShowText2()
	{
		text[1].gameObject.SetActive(true);
		gameControooler.setting.soundController.SoundPlay(5);

	}

	private void ShowText3()
	{
		text[2].gameObject.SetActive(true);
		gameControooler.setting.soundController.SoundPlay(6);
		// Set only after the last line appears, so GameendButton ignores presses made earlier.
		ShowEndFlg = true;
	}

	public void GameendButton()
	{
		if (ShowEndFlg)
		{
			PlayerPrefs.SetInt("HaveDemonPower", PlayerPrefs.GetInt("HaveDemonPower") + point);
			gameObject.SetActive(false);
			gameControooler.BackHomeButton();
		}
	}

	public void RetryButton()
	{
		if (PlayerPrefs.GetInt("RetryNum") > 0)
		{
			PlayerPrefs.SetInt("RetryNum", PlayerPrefs.GetInt("RetryNum") - 1);
			gameObject.SetActive(false);

		}
		else if (PlayerPrefs.GetInt("ContenueNum") == 0)
		{
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("ContenueNum", 1);
			// Removes the same half shown in ShowWindow: 101 souls lose 50, leaving 51, which is
			// also saved as NowEXP.
			gameControooler.setting.battleViwe.getSoulNum -=  (int)(gameControooler.setting.battleViwe.getSoulNum*0.5f);
			PlayerPrefs.SetInt("NowEXP", gameControooler.setting.battleViwe.getSoulNum);
		}
	}

	public void CloseRetryWindow()
	{
		ShowWindow(true);
	}
}
