/*
 * Drives the in-battle HUD: the experience bar and level, the stage caption, the KO and combo
 * counters, the drop-rate readout, pickup messages, enemy and player speech windows, and the
 * player's exit animations. Other code changes shared counters in GlobalParam or calls the public
 * methods here; UpdateLoop (every 0.1 s) and Update (every frame) compare those values with
 * private copies, moving each copy one step at a time so the numbers on screen count toward the
 * real value. Each message panel hides itself through chained Invoke timers, and each new message
 * restarts its timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class BattleViwe : MonoBehaviour
{
	public Text UIHPText;
	public Text UIEXPText;
	public Slider UIhpBarSlider;
	public Slider UIEXPBarSlider;
	public GameObject[] gametext;
	public SettingManerger setting;
	public Text distanceText;
	public Text totalGameTimeText;
	public Color[] damageTextColor;
	public GameObject recoverHPText;

	/// <summary>
	/// Displayed experience. Update moves it toward getSoulNum a step at a time, and it resets to 0
	/// on level-up.
	/// </summary>
	int tmpExp;
	/// <summary>
	/// Real experience total. GetSoul adds to it and DoLevelUp keeps only the excess; the bar
	/// follows it through tmpExp.
	/// </summary>
	public int getSoulNum;
	/// <summary>
	/// Experience needed for the current level. It is read from GetState at Start and again on each
	/// level-up.
	/// </summary>
	int nextEXP;
	public Text levelText;
	public Text nanidoText;
	public Text dropPar;

	public DOTweenAnimation[] soulSprite;
	public DOTweenAnimation GetMaterialInfoPlate;
	public Text GetMaterialInfoText;
	public string[] colorString;

	#region EFFECTPARAM

	public GameObject areaMoveEff;
	GameObject instanceAreaMoveEff;

	/// <summary>
	/// KO count already shown. UpdateLoop raises it by one per tick until it matches
	/// GlobalParam.koCount.
	/// </summary>
	int tmpKOCount = 0;
	public Text KOCount;
	public TweenScale koTextTween;

	int tmpComboCount = 0;
	public Text ComboCount;
	public TweenScale ComboTextTween;

	public GameObject conboCountObj;

	/// <summary>
	/// Displayed drop bonus. Update moves it toward GlobalParam.dropAddPar each frame.
	/// </summary>
	int tmpAddDropPar = 0;
	/// <summary>
	/// Set by every counted KO. While it is set, UpdateLoop shrinks the drop bonus about once a
	/// second until it reaches 0.
	/// </summary>
	bool DropParDownFlg = false;
	float dropParDownTime = 0;

	public GameObject KOcountObj;
	public Color[] dropParColor;

	public GameObject levelUpText;
	public GameObject levelUpEff;

	public GameObject shawtWindow;
	public Text[] shawtText;
	public Image[] ShawtImage;
	public Atlas unitAtlas;
	public Atlas unitAtlas2;
	public Atlas playerAtlas;
	public Color[] shawtColor;

	public Text enemyNameText;

	/// <summary>
	/// True while a speech window is open. It blocks a new unforced speech until CloseShawtWindow
	/// clears it.
	/// </summary>
	bool ShowShawtFlg = false;

	public _2dxFX_Clipping clipping;

	#endregion

	#region Start&Update
	void Start()
	{
		// The Home scene uses this component only for the pickup plate, so none of the battle HUD
		// is set up there and UpdateLoop never starts.
		if (Application.loadedLevelName != "Home")
		{
			nextEXP = GetState.GetNextEXP(PlayerPrefs.GetInt("PlayerLevel"));
			getSoulNum = PlayerPrefs.GetInt("NowEXP");
			tmpExp = getSoulNum;
			UIEXPText.text = getSoulNum + " / " + nextEXP;
			UIEXPBarSlider.maxValue = nextEXP;
			UIEXPBarSlider.value = getSoulNum;
			if (GlobalParam.battleZoneFlg)
			{
				nanidoText.text = "地下闘技場\n" + EnemyData.RankerName[GlobalParam.battleRank] + "戦";
			}
			else
			{

				// AreaID and AreaStageID are zero-based, so both get 1 added for display.
				nanidoText.text = "フロア " + (GlobalParam.AreaID + 1) + "\nステージ " + (GlobalParam.AreaStageID + 1);
			}
			KOCount.text = tmpKOCount.ToString();
			ComboCount.text = tmpComboCount.ToString();
			tmpAddDropPar = GlobalParam.dropAddPar;
			// The value from GetDropPar is divided by 100 and shown with one decimal; for example,
			// 1234 is shown as "12.3%".
			dropPar.text = (GetState.GetDropPar(tmpAddDropPar) / 100f).ToString("F1") + "%";
			// The KO text is written a second time after this, so a KO count carried in
			// GlobalParam is shown instead of the 0 set a few lines above.
			tmpKOCount = GlobalParam.koCount;
			KOCount.text = tmpKOCount.ToString();
			// The stored level is zero-based, so it is shown plus one, here and in DoLevelUp.
			levelText.text = (PlayerPrefs.GetInt("PlayerLevel") + 1).ToString();
			// The coroutine is started by name, so StopCoroutine("UpdateLoop") can end it.
			StartCoroutine("UpdateLoop");
		}
	}

	public void StartShowGameText(int type)
	{
		StartCoroutine("ShowGameText", type);
	}
	/// <summary>
	/// Type 0 and type 1 both reuse gametext[0]: type 0 is the stage caption and type 1 the win or
	/// clear banner. Type 2 shows gametext[1] for a loss, and any other type does nothing.
	/// </summary>
	IEnumerator ShowGameText(int type)
	{
		switch (type)
		{
		// Every child tween is restarted so the caption animates again even if it was shown
		// earlier.
		case 0:
			gametext[type].SetActive(true);
			DOTweenAnimation[] anime = gametext[type].GetComponentsInChildren<DOTweenAnimation>();
			for (int a = 0; a < anime.Length; a++)
			{
				anime[a].DORestart();
			}
			if (GlobalParam.battleZoneFlg)
			{
				gametext[type].GetComponent<Text>().text = "地下闘技場\n" + EnemyData.RankerName[GlobalParam.battleRank] + "戦";
			}
			else
			{

				gametext[type].GetComponent<Text>().text = (GlobalParam.AreaID + 1) + " - " + (GlobalParam.AreaStageID + 1);
			}
			yield return new WaitForSeconds(3f);
			break;

		case 1:
			gametext[0].SetActive(true);
			anime = gametext[0].GetComponentsInChildren<DOTweenAnimation>();
			for (int a = 0; a < anime.Length; a++)
			{
				anime[a].DORestart();
			}
			if (GlobalParam.battleZoneFlg)
			{
				gametext[0].GetComponent<Text>().text = "YOU WIN";

			}
			else
			{

				gametext[0].GetComponent<Text>().text = "STAGE CLEAR";
			}
			yield return new WaitForSeconds(2.5f);
			break;

		case 2:
			gametext[1].SetActive(true);
			if (GlobalParam.battleZoneFlg)
			{
				gametext[1].GetComponent<Text>().text = "YOU LOSE";
			}
			else
			{
				gametext[1].GetComponent<Text>().text = "GAME OVER";
			}
			break;
		}

	}

	/// <summary>
	/// This only raises the target value; Update then counts the bar up through DoGoldCounter,
	/// which can trigger DoLevelUp.
	/// </summary>
	public void GetSoul(int num)
	{
		getSoulNum += num;
		soulSprite[0].DORestart();
	}

	/// <summary>
	/// MaterialData[1] chooses the layout. With -20000 the stone text is picked by MaterialData[0];
	/// with -10000 it is a skill, using color index [14] and level [16]; otherwise it is equipment,
	/// using color index [12] and level [13]. A dataIndex of -1 shows the "inventory full, not
	/// obtained" text instead.
	/// </summary>
	public void GetMaterial(int dataIndex, int[] MaterialData)
	{
		GetMaterialInfoPlate.gameObject.SetActive(true);
		GetMaterialInfoPlate.DORestart();
		// When the value is -20000 and MaterialData[0] is not 0–2, the plate shows whatever text
		// it held before.
		if (MaterialData[1] == -20000)
		{
			switch (MaterialData[0])
			{
			case 0:
				GetMaterialInfoText.text = colorString[2] + "強化石の欠片</color>を手に入れた！";
				break;
			case 1:
				GetMaterialInfoText.text = colorString[3] + "強化石</color>を手に入れた！";
				break;
			case 2:
				GetMaterialInfoText.text = colorString[4] + "上質な強化石</color>を手に入れた！";
				break;
			}
		}
		else if (MaterialData[1] == -10000)
		{
			if (dataIndex == -1)
			{
				GetMaterialInfoText.text = "<color=#ff0000>これ以上スキルを持てません！</color>\n" + colorString[MaterialData[14]] + "Lv." + MaterialData[16]
                + " " + PlayerData.SkillNameJp[MaterialData[0]] + "</color>を手に入れることはできなかった!";
			}
			else
			{
				GetMaterialInfoText.text = colorString[MaterialData[14]] + "Lv." + MaterialData[16]
                + " " + PlayerData.SkillNameJp[MaterialData[0]] + "</color>を手に入れた！";
			}
		}
		else
		{
			if (dataIndex == -1)
			{
				GetMaterialInfoText.text = "<color=#ff0000>これ以上装備品を持てません！</color>\n" + colorString[MaterialData[12]] + "Lv." + MaterialData[13]
                + " " + ItemData.ItemNameJp[MaterialData[0]] + "</color>を手に入れることはできなかった!";
			}
			else
			{
				GetMaterialInfoText.text = colorString[MaterialData[12]] + "Lv." + MaterialData[13]
                + " " + ItemData.ItemNameJp[MaterialData[0]] + "</color>を手に入れた！";
			}
		}
		// Cancelling first means a new pickup restarts the 2-second timer instead of letting an
		// older timer hide this message early.
		CancelInvoke("StartHideMaterialGetInfoPlate");
		Invoke("StartHideMaterialGetInfoPlate", 2f);
	}

	/// <summary>
	/// itemType values 0–4 each have a fixed message; any other value leaves the previous text on
	/// the plate.
	/// </summary>
	public void GetTorejyar(int itemType)
	{
		GetMaterialInfoPlate.gameObject.SetActive(true);
		GetMaterialInfoPlate.DORestart();
		switch (itemType)
		{
		case 0:
			GetMaterialInfoText.text = "<color=#ffffff>リザレクト回数が１回増えた！</color>";
			break;
		case 1:
			GetMaterialInfoText.text = "<color=#ffcc00>25ゴールド</color>手に入れた！";
			break;
		case 2:
			GetMaterialInfoText.text = "<color=#ffffff>剣のレベルが１上がった！</color>";
			break;
		case 3:
			GetMaterialInfoText.text = "<color=#ffcc00>回復薬</color>を手に入れた！";
			break;
		case 4:
			GetMaterialInfoText.text = "<color=#ffffff>アビリティクリスタルを手に入れた！</color>";
			break;
		}
		CancelInvoke("StartHideMaterialGetInfoPlate");
		Invoke("StartHideMaterialGetInfoPlate", 2f);
	}

	/// <summary>
	/// Plays the plate's tween in reverse, then deactivates the plate 0.5 s later, after the
	/// reverse tween has had time to play.
	/// </summary>
	void StartHideMaterialGetInfoPlate()
	{
		GetMaterialInfoPlate.DOPlayBackwards();
		CancelInvoke("HideMaterialGetInfoPlate");
		Invoke("HideMaterialGetInfoPlate", 0.5f);
	}

	void HideMaterialGetInfoPlate()
	{
		GetMaterialInfoPlate.gameObject.SetActive(false);
		// In the Home scene, closing the plate also brings back the main menu button and calls
		// ShowAd on the ad controller.
		if (Application.loadedLevelName == "Home")
		{
			setting.homeControoler.meinMenuButton.SetActive(true);
			setting.aDController.ShowAd();
		}
	}

	/// <summary>
	/// The player body is made kinematic so physics does not move it while PlayerAlfa fades,
	/// shrinks and lifts the sprite.
	/// </summary>
	public void AreaMoveAnimation()
	{

		setting.playerScript.animator.PlayInFixedTime("InAnimation");
		StartCoroutine("PlayerAlfa");
		setting.playerObj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		setting.soundController.SoundPlay(23);
	}

	public void BackHomeAnimation()
	{
		setting.playerScript.animator.SetInteger("AnimState", 1);
		setting.playerScript.animator.PlayInFixedTime("Vampire_Run");
		setting.soundController.SoundPlay(26);
		setting.playerScript.GetComponent<SpriteRenderer>().flipX = !(setting.playerScript.GetComponent<SpriteRenderer>().flipX);
		StartCoroutine("PlayerMove");
	}

	/// <summary>
	/// Keeps the player's velocity at -2 on x. The loop has no exit of its own and runs until the
	/// coroutine is stopped or its object is disabled.
	/// </summary>
	IEnumerator PlayerMove()
	{
		while (true)
		{
			setting.playerScript.body2d.velocity = new Vector2(-2, 0);
			yield return new WaitForSeconds(0.01f);
		}
	}

	void EndAreaMoveAnimation()
	{
		instanceAreaMoveEff.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		setting.playerObj.gameObject.SetActive(false);
	}

	void MagicAnimation_Loop()
	{
		setting.playerScript.animator.PlayInFixedTime("MagicAnimation_Loop");
	}

	/// <summary>
	/// This field is set only where it is declared, so the fade carries on from its last value if
	/// PlayerAlfa runs again.
	/// </summary>
	float cahngeAlpha = 1.0f;
	/// <summary>
	/// Every 0.1 s the alpha drops by 0.067, the scale by 1 %, and y rises by 0.01. Alpha passes 0
	/// after 15 steps (1 − 15 × 0.067 = −0.005), about 1.5 s, but the loop keeps going.
	/// </summary>
	IEnumerator PlayerAlfa()
	{
		while (true)
		{
			cahngeAlpha -= 0.067f;
			setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, cahngeAlpha);
			setting.playerScript._transForm.localScale *= 0.99f;
			setting.playerScript._transForm.position = new Vector3(setting.playerScript._transForm.position.x,
				setting.playerScript._transForm.position.y + 0.01f, setting.playerScript._transForm.position.z);
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Catches up on KOs and combos one per 0.1-s tick, so a burst of KOs plays its text tween once
	/// for each count.
	/// </summary>
	IEnumerator UpdateLoop()
	{
		while (true)
		{
			if (GlobalParam.koCount > tmpKOCount)
			{
				ShowKOCount();
			}
			if (GlobalParam.conboCount > tmpComboCount)
			{
				ShowComboCount();
			}


			if (DropParDownFlg)
			{
				// The timer restarts at every counted KO, so decay only begins after roughly a
				// second without one.
				dropParDownTime += 0.1f;

				if (dropParDownTime > 1f)
				{
					dropParDownTime = 0;
					// Each step removes the rounded-up 10 %: 500 becomes 450, 7 becomes 6. Any
					// positive value loses at least 1, so the loop always reaches 0 and clears the
					// flag.
					GlobalParam.dropAddPar -= Mathf.CeilToInt(GlobalParam.dropAddPar * 0.1f);
					if (GlobalParam.dropAddPar <= 0)
					{
						GlobalParam.dropAddPar = 0;
						DropParDownFlg = false;
					}
				}
			}
			yield return new WaitForSeconds(0.1f);
		}

	}

	/// <summary>
	/// Per-frame catch-up of the two animated counters. Each helper moves its displayed value by
	/// one step of a size based on how far off it is.
	/// </summary>
	void Update()
	{
		if (GlobalParam.dropAddPar != tmpAddDropPar)
		{
			ShowDropPar();
		}

		if (getSoulNum != tmpExp)
		{
			DoGoldCounter();
		}
	}
	#endregion

	/// <summary>
	/// The step is one power of ten below the gap when rising and half that when falling, so it
	/// never overshoots. For example, a gap of 250 moves +100, then +100, then 50 steps of +1; a
	/// gap of −15 moves −5 twice.
	/// </summary>
	void ShowDropPar()
	{
		float dell = GlobalParam.dropAddPar - tmpAddDropPar;
		if (dell > 0)
		{
			if (dell < 10)
			{
				tmpAddDropPar++;
			}
			else if (dell < 100)
			{
				tmpAddDropPar += 10;
			}
			else if (dell < 1000)
			{
				tmpAddDropPar += 100;
			}
			else if (dell < 10000)
			{
				tmpAddDropPar += 1000;
			}
			else
			{
				tmpAddDropPar += 10000;
			}


		}
		else if (dell < 0)
		{
			if (dell > -10)
			{
				tmpAddDropPar--;
			}
			else if (dell > -100)
			{
				tmpAddDropPar -= 5;
			}
			else if (dell > -1000)
			{
				tmpAddDropPar -= 50;
			}
			else if (dell > -10000)
			{
				tmpAddDropPar -= 500;
			}
			else
			{
				tmpAddDropPar -= 5000;
			}
		}
		dropPar.text = (GetState.GetDropPar(tmpAddDropPar) / 100f).ToString("F1") + "%";
	}

	/// <summary>
	/// The first KO only starts the decay timer. The second shows the KO panel and sets the bonus
	/// to 7 × 2² + 100 = 128. From the third on, k² + 25 (capped at 100) is added, so the 3rd adds
	/// 34 and the 9th or later adds 100, with the total capped at 1000.
	/// </summary>
	void ShowKOCount()
	{

		tmpKOCount++;
		DropParDownFlg = true;
		dropParDownTime = 0;
		if (tmpKOCount > 2)
		{
			KOCount.text = tmpKOCount.ToString();
			koTextTween.ResetToBeginning();
			koTextTween.PlayForward();
			int dell = tmpKOCount * tmpKOCount + 25;
			if (dell > 100)
			{
				dell = 100;
			}

			GlobalParam.dropAddPar += dell;
			if (GlobalParam.dropAddPar > 1000)
			{
				GlobalParam.dropAddPar = 1000;
			}
			if (tmpKOCount < 4)
			{
				KOCount.fontSize = 130;
			}
			else if (tmpKOCount >= 4 && tmpKOCount < 7)
			{
				KOCount.fontSize = 145;
			}
			else if (tmpKOCount >= 7 && tmpKOCount < 10)
			{
				KOCount.fontSize = 160;
			}
			else
			{
				KOCount.fontSize = 175;
			}
			// The drop text's size and color tier follow the real bonus: above 800, above 500,
			// above 200, or lower, using dropParColor[3] down to [0].
			if (GlobalParam.dropAddPar > 800)
			{
				dropPar.fontSize = 62;
				dropPar.color = dropParColor[3];
			}
			else if (GlobalParam.dropAddPar > 500)
			{
				dropPar.fontSize = 59;
				dropPar.color = dropParColor[2];
			}
			else if (GlobalParam.dropAddPar > 200)
			{
				dropPar.fontSize = 56;
				dropPar.color = dropParColor[1];
			}
			else
			{
				dropPar.fontSize = 54;
				dropPar.color = dropParColor[0];
			}
		}
		else if (tmpKOCount == 2)
		{
			GlobalParam.dropAddPar = 7 * tmpKOCount * tmpKOCount + 100;
			KOcountObj.SetActive(true);
			KOCount.text = tmpKOCount.ToString();
			KOcountObj.GetComponent<TweenPosition>().ResetToBeginning();
			KOcountObj.GetComponent<TweenPosition>().PlayForward();
		}
	}

	/// <summary>
	/// Resets the shared counters and the private copies together, so UpdateLoop does not count the
	/// old KOs again.
	/// </summary>
	public void HideKOCount()
	{
		DropParDownFlg = false;
		GlobalParam.koCount = 0;
		GlobalParam.dropAddPar = 0;
		tmpAddDropPar = 0;
		tmpKOCount = 0;
		KOcountObj.SetActive(false);
		dropPar.fontSize = 54;
		dropPar.color = dropParColor[0];
		dropPar.text = (GetState.GetDropPar(tmpAddDropPar) / 100f).ToString("F1") + "%";
	}

	/// <summary>
	/// Each combo pushes the 1.5-s auto-reset back, so the counter stays visible only while hits
	/// keep coming. It appears at the second hit, and its font grows at 5, 10 and 25.
	/// </summary>
	void ShowComboCount()
	{
		tmpComboCount++;
		CancelInvoke("HideConboCount");
		Invoke("HideConboCount", 1.5f);
		if (tmpComboCount > 2)
		{
			ComboCount.text = tmpComboCount.ToString();
			ComboTextTween.ResetToBeginning();
			ComboTextTween.PlayForward();
			if (tmpComboCount < 5)
			{
				ComboCount.fontSize = 100;
			}
			else if (tmpComboCount >= 5 && tmpComboCount < 10)
			{
				ComboCount.fontSize = 120;
			}
			else if (tmpComboCount >= 10 && tmpComboCount < 25)
			{
				ComboCount.fontSize = 140;
			}
			else
			{
				ComboCount.fontSize = 160;
			}
		}
		else if (tmpComboCount == 2)
		{
			conboCountObj.SetActive(true);
			ComboCount.text = tmpComboCount.ToString();
			conboCountObj.GetComponent<TweenPosition>().ResetToBeginning();
			conboCountObj.GetComponent<TweenPosition>().PlayForward();
		}
	}

	public void HideConboCount()
	{
		GlobalParam.conboCount = 0;
		tmpComboCount = 0;
		conboCountObj.SetActive(false);
	}

	/// <summary>
	/// Same stepping as ShowDropPar, extended up to steps of 10,000,000. If the target falls below
	/// the display, the display jumps straight to it.
	/// </summary>
	void DoGoldCounter()
	{
		float dell = getSoulNum - tmpExp;
		if (dell > 0)
		{
			if (dell < 10)
			{
				tmpExp++;
			}
			else if (dell < 100)
			{
				tmpExp += 10;
			}
			else if (dell < 1000)
			{
				tmpExp += 100;
			}
			else if (dell < 10000)
			{
				tmpExp += 1000;
			}
			else if (dell < 100000)
			{
				tmpExp += 10000;
			}
			else if (dell < 1000000)
			{
				tmpExp += 100000;
			}
			else if (dell < 10000000)
			{
				tmpExp += 1000000;
			}
			else
			{
				tmpExp += 10000000;
			}
		}else if(dell <0){
			tmpExp=getSoulNum;
		}

		UIEXPBarSlider.value = tmpExp;
		UIEXPText.text = tmpExp + " / " + nextEXP;

		// Checked against the displayed value, so the level-up happens when the animated bar
		// fills, not when the experience arrives.
		if (tmpExp >= nextEXP)
		{
			DoLevelUp();
		}
	}
	/// <summary>
	/// The excess experience carries over. For example, with nextEXP 100 and getSoulNum 130, NowEXP
	/// is saved as 30, the bar restarts at 0, and Update counts it up to 30 against the new
	/// requirement.
	/// </summary>
	void DoLevelUp()
	{
		PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
		PlayerPrefs.SetInt("NowEXP", getSoulNum - nextEXP);
		PlayerPrefs.SetInt("UnlockPoint", PlayerPrefs.GetInt("UnlockPoint") + 1);
		nextEXP = GetState.GetNextEXP(PlayerPrefs.GetInt("PlayerLevel"));
		UIEXPBarSlider.maxValue = nextEXP;
		getSoulNum = PlayerPrefs.GetInt("NowEXP");
		tmpExp = 0;
		UIEXPBarSlider.value = tmpExp;
		UIEXPText.text = tmpExp + " / " + nextEXP;

		levelText.text = (PlayerPrefs.GetInt("PlayerLevel") + 1).ToString();
		// The effect is parented to the player so it follows them, and it is destroyed after 2 s.
		GameObject leveel = Instantiate(
            levelUpEff, setting.playerScript._transForm.position, levelUpText.transform.rotation);
		leveel.transform.parent = setting.playerObj.transform;
		Destroy(leveel, 2f);
	}

	/// <summary>
	/// Only the player (unitID −1) or enemies whose EnemyDatas column 18 is above 0 can speak. An
	/// unforced line appears with a 25 % chance, or 50 % in the battle zone, where shawtID 1 is
	/// always forced. It is also skipped if a window is already open or the player is dead.
	/// </summary>
	public void ShowShawtWindow(int unitID, int shawtUnitID, int shawtID, bool MastShowFlg, string name)
	{
		if (unitID == -1 || EnemyData.EnemyDatas[unitID, 18] > 0)
		{
			int showPar = 25;
			if (GlobalParam.battleZoneFlg)
			{
				showPar = 50;//戦闘場限定のパーセント
				if (shawtID == 1)
				{
					MastShowFlg = true;
				}
			}


			if (Random.Range(0, 100) < showPar || MastShowFlg)
			{
				if (!ShowShawtFlg || MastShowFlg)
				{
					if (!setting.playerScript.deadFlg || MastShowFlg)
					{
						ShowShawtFlg = true;
						shawtWindow.SetActive(true);
						shawtWindow.GetComponent<TweenScale>().PlayForward();
						enemyNameText.text = name;
						if (unitID == -1)
						{
							ShawtImage[0].gameObject.SetActive(true);
							shawtText[0].gameObject.SetActive(true);
							ShawtImage[1].gameObject.SetActive(false);
							shawtText[1].gameObject.SetActive(false);
							ShawtImage[0].sprite = playerAtlas.sprite[GlobalParam.unitID];
							shawtText[0].text = GetShawtText(true, unitID, shawtID, shawtUnitID);
							shawtWindow.GetComponent<Image>().color = shawtColor[0];
						}
						else
						{
							ShawtImage[1].gameObject.SetActive(true);
							shawtText[1].gameObject.SetActive(true);
							ShawtImage[0].gameObject.SetActive(false);
							shawtText[0].gameObject.SetActive(false);
							shawtText[1].text = GetShawtText(false, unitID, shawtID, shawtUnitID);
							shawtWindow.GetComponent<Image>().color = shawtColor[1];
						}
						// Both pending timers are cancelled so a close left over from an earlier
						// line cannot shut this window early.
						CancelInvoke("HideShawt");
						CancelInvoke("CloseShawtWindow");
						Invoke("HideShawt", 1.5f);
					}
				}
			}
		}
	}
	/// <summary>
	/// Reverses the scale tween, then 0.2 s later CloseShawtWindow deactivates the window, resets
	/// the tween and allows the next line.
	/// </summary>
	void HideShawt()
	{
		shawtWindow.GetComponent<TweenScale>().DOPlayBackwards();
		Invoke("CloseShawtWindow", 0.2f);
	}
	void CloseShawtWindow()
	{
		shawtWindow.SetActive(false);
		shawtWindow.GetComponent<TweenScale>().ResetToBeginning();
		ShowShawtFlg = false;
	}

	/// <summary>
	/// Besides returning the text, the enemy path sets the portrait sprite and the clipping value,
	/// so it must run after ShawtImage[1] is chosen.
	/// </summary>
	string GetShawtText(bool playerFlg, int unitID, int shawtID, int shawtUnitID)
	{
		string textStr = string.Empty;
		int globalFlg = 0;
		if (playerFlg)
		{
			textStr = TextData.PlayerTextJp[GlobalParam.unitID, shawtID];
		}
		else
		{
			if (GlobalParam.battleZoneFlg)
			{
				textStr = GetRankerText(shawtID, unitID);
			}
			else
			{

				// Column 18 equal to 1 selects table 1; any other positive value selects table 2.
				// Rows hold pairs of entries: the text at shawtID × 2 and a flag at shawtID × 2 +
				// 1.
				if (EnemyData.EnemyDatas[unitID, 18] == 1)
				{
					textStr = TextData.UnitTextJp1[shawtUnitID, shawtID * 2];
					globalFlg = System.Convert.ToInt32(TextData.UnitTextJp1[shawtUnitID, shawtID * 2 + 1]);
                    
				}
				else
				{
					textStr = TextData.UnitTextJp2[shawtUnitID, shawtID * 2];
					globalFlg = System.Convert.ToInt32(TextData.UnitTextJp2[shawtUnitID, shawtID * 2 + 1]);
				}

				// A flag of 0 uses unitAtlas with clip 0.835; any other value uses unitAtlas2 with
				// clip 0.588.
				if (globalFlg == 0)
				{
					clipping._ClipDown = 0.835f;
					ShawtImage[1].sprite = unitAtlas.sprite[unitID];
				}
				else
				{
					clipping._ClipDown = 0.588f;
					ShawtImage[1].sprite = unitAtlas2.sprite[unitID];
				}
			}
		}
		return textStr;
	}

	/// <summary>
	/// Ranks 0–9 each have their own table, and a random row is picked from it. Any other rank
	/// leaves the text empty and the flag at 0.
	/// </summary>
	string GetRankerText(int shawtID, int unitID)
	{
		string textStr = string.Empty;
		int globalFlg = 0;
		int randCount = 0;
		switch (GlobalParam.battleRank)
		{
		case 0:
			randCount = Random.Range(0, TextData.UnitTextJp3.GetLength(0));
			textStr = TextData.UnitTextJp3[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp3[randCount, shawtID * 2 + 1]);
			break;
		case 1:
			randCount = Random.Range(0, TextData.UnitTextJp4.GetLength(0));
			textStr = TextData.UnitTextJp4[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp4[randCount, shawtID * 2 + 1]);
			break;
		case 2:
			randCount = Random.Range(0, TextData.UnitTextJp5.GetLength(0));
			textStr = TextData.UnitTextJp5[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp5[randCount, shawtID * 2 + 1]);
			break;
		case 3:
			randCount = Random.Range(0, TextData.UnitTextJp6.GetLength(0));
			textStr = TextData.UnitTextJp6[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp6[randCount, shawtID * 2 + 1]);
			break;
		case 4:
			randCount = Random.Range(0, TextData.UnitTextJp7.GetLength(0));
			textStr = TextData.UnitTextJp7[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp7[randCount, shawtID * 2 + 1]);
			break;
		case 5:
			randCount = Random.Range(0, TextData.UnitTextJp8.GetLength(0));
			textStr = TextData.UnitTextJp8[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp8[randCount, shawtID * 2 + 1]);
			break;
		case 6:
			randCount = Random.Range(0, TextData.UnitTextJp9.GetLength(0));
			textStr = TextData.UnitTextJp9[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp9[randCount, shawtID * 2 + 1]);
			break;
		case 7:
			randCount = Random.Range(0, TextData.UnitTextJp10.GetLength(0));
			textStr = TextData.UnitTextJp10[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp10[randCount, shawtID * 2 + 1]);
			break;
		case 8:
			randCount = Random.Range(0, TextData.UnitTextJp11.GetLength(0));
			textStr = TextData.UnitTextJp11[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp11[randCount, shawtID * 2 + 1]);
			break;
		case 9:
			randCount = Random.Range(0, TextData.UnitTextJp12.GetLength(0));
			textStr = TextData.UnitTextJp12[randCount, shawtID * 2];
			globalFlg = System.Convert.ToInt32(TextData.UnitTextJp12[randCount, shawtID * 2 + 1]);
			break;
		}
		if (globalFlg == 0)
		{
			clipping._ClipDown = 0.835f;
			ShawtImage[1].sprite = unitAtlas.sprite[unitID];
		}
		else
		{
			clipping._ClipDown = 0.588f;
			ShawtImage[1].sprite = unitAtlas2.sprite[unitID];
		}
		return textStr;
	}

	/// <summary>
	/// num 0 announces the normal potion and any other value the stronger one, using the same plate
	/// and 2-second hide timer as pickups.
	/// </summary>
	public void UseHealItem(int num)
	{
		GetMaterialInfoPlate.gameObject.SetActive(true);
		GetMaterialInfoPlate.DORestart();
		if (num == 0)
		{
			GetMaterialInfoText.text = "<color=#ffcc00>回復薬</color>を使った！";
		}
		else
		{
			GetMaterialInfoText.text = "<color=#ffcc00>超回復薬</color>を使った！";
		}
		CancelInvoke("StartHideMaterialGetInfoPlate");
		Invoke("StartHideMaterialGetInfoPlate", 2f);
	}
}
