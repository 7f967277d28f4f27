/*
 * Runs one play of the Main scene as a step machine kept in GlobalParam. Awake spawns the player,
 * clears or carries over run data and schedules a tutorial. Update then runs one-shot entry work
 * whenever nextStep is set, and per-frame work for nowStep, moving from standby to play and then
 * to clear or game over. Other objects can set GlobalParam.nextStep; Update consumes it and resets
 * it to NONE on the following frame. UI buttons call the public methods to show results, save
 * collected items and leave for the Home, Event or Main scene after a fade, while a coroutine
 * saves play time once per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using DG.Tweening;
using Event = UnityEngine.Event;

public class GameControoler : MonoBehaviour
{
    public SettingManerger setting;

    /// <summary>
    /// Timer for the 2-second standby and for the delay before the clear or game-over UI. Leaving
    /// standby sets it to 0 and GAME never advances it, so a clear or game over reached from GAME
    /// starts its delay at 0.
    /// </summary>
    private float addTime;
    /// <summary>
    /// Latch shared by GAMECLEAR and GAMEOVER so their delayed UI runs once; nothing here resets
    /// it, so it holds for the rest of the scene.
    /// </summary>
    private bool gameClearFlg;
    public CameraControoler cameraControoler;
    public GameObject goalFloor;
    public Text[] healItemText;
    public TweenScale[] healItemIcon;
    public GameObject[] Button;
    /// <summary>
    /// Time spent at a time scale other than 1; Update restores a scale of 1 once this reaches
    /// 0.05.
    /// </summary>
    private float addTimeScalTime;
    private bool endingFlg;
    private GameObject bossEnemyObj;
    public MaterialWindow materialWindow;
    public GameObject mainButtonObj;
    public GameObject AdButtonObj;
    public GameObject gameOverWindow;
    public GameObject gameClearObj;
    public StageClearWindow stageClearWindow;
    public GameObject nextStageButton;
    /// <summary>
    /// Keeps the result window to one showing; the next BackHomeButton press goes on to saving and
    /// leaving.
    /// </summary>
    private bool ShowResultFlg;
    public DungeonControoler dungeonControoler;
    /// <summary>
    /// Last position the SaveGameTotalTime coroutine accepted (grounded, not falling, y above -1).
    /// </summary>
    public Vector2 playerPastTimePos;
    public GameObject rezarectEff;
    /// <summary>
    /// Holds the time scale that StopButton replaced; CloseStopButton puts it back.
    /// </summary>
    private float tmpTimeScal;
    public YesNoButtonControoler yesNoButtonControoler;
    private GlobalParam.STEP tmpStep;
    /// <summary>
    /// Seconds to wait in GAMECLEAR or GAMEOVER before the window or buttons appear.
    /// </summary>
    float gameOrverTime = 2f;

    private void Awake()
    {
        // Setting nextStep rather than nowStep makes the first Update run the GAMESTANDBY entry
        // (start text) before the standby timer counts.
        GlobalParam.nextStep = GlobalParam.STEP.GAMESTANDBY;
        // Must run before ResetGameData, whose continue branch reads setting.playerScript.
        BuildPlayerUnit();
        ResetGameData();
        GetGameData();
        StartCoroutine("SaveGameTotalTime");

        // PlayerPrefs.GetInt returns 0 for a missing key, so a new save shows tutorial 1. Tutorial
        // 19 is considered only once tutorial 1 is done, and only in a battle zone.
        if (PlayerPrefs.GetInt("TrainingTyutorealFlg1") == 0)
        {
            Invoke("CallTyutoreal1", 1);
        }
        else if (GlobalParam.battleZoneFlg)
        {
            if (PlayerPrefs.GetInt("TrainingTyutorealFlg19") == 0)
            {
                Invoke("CallTyutoreal19", 1);
            }
        }

        // AreaStageID counts from 0, so the third stage of an area (2) and later are boss stages;
        // NextStargeButton uses this flag to decide whether to advance the area.
        if (GlobalParam.AreaStageID >= 2)
        {
            GlobalParam.bossFlg = true;
        }
        else
        {
            GlobalParam.bossFlg = false;
        }
    }

    private void BuildPlayerUnit()
    {
        // The prefab path is built from the unit ID, e.g. unitID 3 loads "Player/Player3". The new
        // player is then wired to the camera and to setting, which the rest of this class reads.
        GameObject Prefsb = (GameObject)Resources.Load("Player/Player" + GlobalParam.unitID);

        GameObject player = Instantiate(Prefsb, Vector2.zero, Prefsb.transform.rotation);
        player.GetComponent<PlayerScript>().cameraControoler = cameraControoler;
        cameraControoler.Target = player.transform;
        setting.playerObj = player.transform;
        setting.playerScript = player.GetComponent<PlayerScript>();
    }

    private void CallTyutoreal1()
    {
        setting.tyutorealControoler.CallShowText(1);
    }

    private void CallTyutoreal8()
    {
        setting.tyutorealControoler.CallShowText(8);
    }

    private void CallTyutoreal12()
    {
        setting.tyutorealControoler.CallShowText(12);
    }

    private void CallTyutoreal19()
    {
        setting.tyutorealControoler.CallShowText(19);
    }

    void ResetGameData()
    {
        // A fresh run clears collected materials and counters. A continued run keeps them and
        // heals the player instead.
        if (!GlobalParam.contenueFlg)
        {
            GetState.getMaterialDataList.Clear();
            GlobalParam.getItemCount = 0;
            GlobalParam.getSkillCount = 0;
            GlobalParam.koCount = 0;
            GetState.GetSkillDataList(0);
            GetState.GetMaterialDataList(-1, false);
        }
        else
        {
            // Heal = maxHP × abirty[28]% × (1 + abirty[29]%), truncated. For example, maxHP 200
            // with 10 and 50 gives 20 × 1.5 = 30.
            int heelVol =
                (int)
                    ((GlobalParam.playerMaxHP*GlobalParam.abirty[28]/100f)*(1f + (GlobalParam.abirty[29]/100f)));
            if (heelVol > 0)
            {
                GlobalParam.playerHP += heelVol;
                // Clamp so the heal never takes HP above max.
                if (GlobalParam.playerHP > GlobalParam.playerMaxHP)
                {
                    GlobalParam.playerHP = GlobalParam.playerMaxHP;
                }
                // Both HP bars, the HP text and a floating number show the heal, and the effect
                // and number are destroyed after 2 s.
                setting.playerScript.hpBarSlider.value = GlobalParam.playerHP;
                setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
                setting.battleViwe.UIHPText.text = GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP;
                GameObject eff = Instantiate(setting.healEff, setting.playerScript._transForm.position,
                    setting.healEff.transform.rotation);
                eff.transform.parent = setting.playerScript._transForm;
                Destroy(eff, 2f);
                GameObject recoverHP = Instantiate(setting.battleViwe.recoverHPText, setting.playerScript._transForm.position,
                    setting.playerScript._transForm.rotation);
                recoverHP.GetComponent<Text>().text = heelVol.ToString();
                recoverHP.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.5f);
                recoverHP.transform.parent = setting.damageCanvas.transform;
                Destroy(recoverHP, 2f);
            }
        }
        GlobalParam.ATKUP = 0;
        GlobalParam.torejyarCount = 0;

        GlobalParam.totalGameTime = PlayerPrefs.GetFloat("TotalGameTime");
    }

    private void GetGameData()
    {
        // Goal position on the world x axis; GAME switches to GAMECLEAR once the player's x passes
        // it.
        GlobalParam.maxDistance = 100000;
        setting.enemyDataBuilder.InstanceEnemyData();
        healItemText[0].text = "x" + PlayerPrefs.GetInt("HealItem_0");
        healItemText[1].text = "x" + PlayerPrefs.GetInt("HealItem_1");
    }

    // Update is called once per frame
    private void Update()
    {
        
        // Per-frame work for nowStep runs only when no transition is pending. A pending nextStep
        // runs its entry actions for one frame instead, so the two never share a frame.
        if (GlobalParam.nextStep == GlobalParam.STEP.NONE)
        {
            switch (GlobalParam.nowStep)
            {
                case GlobalParam.STEP.GAMESTANDBY:
                    GlobalParam.distance = setting.playerObj.transform.position.x;
                    addTime += Time.deltaTime;
                    if (addTime > 2f)
                    {
                        addTime = 0;
                        GlobalParam.nextStep = GlobalParam.STEP.GAME;
                    }
                    break;
                case GlobalParam.STEP.GAME:
                    GlobalParam.totalGameTime += Time.deltaTime;
                    // Brings a slowed clock back to normal. Time.deltaTime is itself scaled, so at
                    // timeScale 0.5 the 0.05 threshold takes about 0.1 real seconds. Because the
                    // check comes before the increment, the reset lands on the frame after the
                    // threshold is reached. At timeScale 0 the counter never grows.
                    if (Time.timeScale != 1f)
                    {
                        if (addTimeScalTime >= 0.05f)
                        {
                            Time.timeScale = 1f;
                            addTimeScalTime = 0;
                        }
                        addTimeScalTime += Time.deltaTime;
                    }
                    GlobalParam.distance = setting.playerObj.transform.position.x;

                    // Clamped so the distance shown never goes past the goal.
                    if (GlobalParam.distance > GlobalParam.maxDistance)
                    {
                        GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
                        GlobalParam.distance = GlobalParam.maxDistance;
                    }

                    break;
                case GlobalParam.STEP.GAMECLEAR:
                    if (!gameClearFlg)
                    {
                        addTime += Time.deltaTime;
                        if (addTime > gameOrverTime)
                        {
                            addTime = 0;
                            gameClearFlg = true;
                            // A normal stage opens the goal door with its sound; a battle zone
                            // shows alert 19 instead.
                            if (!GlobalParam.battleZoneFlg)
                            {
                                goalFloor.GetComponent<Animator>().Play("OpenDoor_Animation");
                                setting.soundController.SoundPlay(86);
                            }
                            else
                            {
                                setting.ararrtControoler.ShowArrart(19);
                            }

                            setting.playerScript.animator.Play("Victory");
                            // In a normal stage, an unseen tutorial 8 replaces the clear buttons,
                            // and ShowGameClearButton is not called from here.
                            if ((PlayerPrefs.GetInt("TrainingTyutorealFlg8") == 0) && !GlobalParam.battleZoneFlg)
                            {
                                Invoke("CallTyutoreal8", 1);
                            }
                            else
                            {
                                ShowGameClearButton();
                            }
                            setting.playerScript.cameraControoler.DoCameraTween();
                        }
                    }

                    if (Time.timeScale != 1f)
                    {
                        if (addTimeScalTime >= 0.05f)
                        {
                            Time.timeScale = 1f;
                            addTimeScalTime = 0;
                        }
                        addTimeScalTime += Time.deltaTime;
                    }

                    break;
                case GlobalParam.STEP.GAMEOVER:
                    if (!gameClearFlg)
                    {
                        addTime += Time.deltaTime;
                        if (addTime > gameOrverTime)
                        {
                            // Unlike GAMECLEAR, addTime is not zeroed here; gameClearFlg alone
                            // stops this block from repeating.
                            gameClearFlg = true;
                            setting.backSeet.SetActive(true);
							ShowGameOverWindow();
                        }
                    }

                    if (Time.timeScale != 1f)
                    {
                        if (addTimeScalTime >= 0.05f)
                        {
                            Time.timeScale = 1f;
                            addTimeScalTime = 0;
                        }
                        addTimeScalTime += Time.deltaTime;
                    }


                    // Issued on every frame spent in GAMEOVER.
                    setting.playerScript.animator.PlayInFixedTime("Vampire_Death");
                    break;
            }
        }
        else
        {
            // One-shot entry actions for the step being entered.
            switch (GlobalParam.nextStep)
            {
                case GlobalParam.STEP.GAMESTANDBY:
                    setting.battleViwe.StartShowGameText(0);
                    break;
                case GlobalParam.STEP.GAME:
                    break;
                case GlobalParam.STEP.GAMECLEAR:
                    setting.soundController.CallBGMStop();
                    setting.soundController.SoundPlay(21);
                    if (GlobalParam.battleZoneFlg)
                    {
                        setting.soundController.SoundPlay(83);
                    }

                    setting.battleViwe.StartShowGameText(1);
                    EnemyAllDestroy();
                    mainButtonObj.SetActive(false);
                    setting.playerScript.hpBar.gameObject.SetActive(false);
                    // The soul count is stored as NowEXP on both clear and game over.
                    PlayerPrefs.SetInt("NowEXP", setting.battleViwe.getSoulNum);
                    if (GlobalParam.battleZoneFlg)
                    {
                        PlayerPrefs.SetInt("NowRank", GlobalParam.battleRank);
                        setting.soundController.SoundPlay(84);
                        // Each battle zone clear adds 10 to UnlockPoint.
                        PlayerPrefs.SetInt("UnlockPoint", PlayerPrefs.GetInt("UnlockPoint") + 10);
                    }
                    else if ((GlobalParam.bossFlg) && (PlayerPrefs.GetInt("LastClearArea") <= GlobalParam.AreaID))
                    {
                        PlayerPrefs.SetInt("LastClearArea", GlobalParam.AreaID);
                    }
                    setting.battleViwe.HideKOCount();
                    setting.battleViwe.HideConboCount();
                    break;
                case GlobalParam.STEP.GAMEOVER:

                    setting.soundController.SoundPlay(22);
                    if (GlobalParam.battleZoneFlg)
                    {
                        setting.soundController.SoundPlay(82);
                    }
                    setting.soundController.CallBGMStop();
                    setting.battleViwe.StartShowGameText(2);
                    PlayerPrefs.SetInt("NowEXP", setting.battleViwe.getSoulNum);
                    setting.battleViwe.HideKOCount();
                    setting.battleViwe.HideConboCount();
                    if (GlobalParam.battleZoneFlg)
                    {
                        // Only the first object tagged "Enemy" that is found plays its victory
                        // animation.
                        GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
                        if (enemy != null)
                        {
                            enemy.GetComponent<EnemyScript>().StartVictoryAnimation();
                        }
                    }
                    break;
            }
            // Commit the transition; from the next frame nowStep's per-frame case runs.
            GlobalParam.nowStep = GlobalParam.nextStep;
            GlobalParam.nextStep = GlobalParam.STEP.NONE;
        }
    }

    /// <summary>
    /// Kills every tagged Enemy that has an EnemyScript and is not already dead, so DoDead is not
    /// called twice on the same enemy.
    /// </summary>
    private void EnemyAllDestroy()
    {
        GameObject[] enemyObjList = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemyObjList.Length; i++)
        {
            if ((enemyObjList[i].GetComponent<EnemyScript>() != null))
            {
                if (!(enemyObjList[i].GetComponent<EnemyScript>().deadFlg))
                {
                    enemyObjList[i].GetComponent<EnemyScript>().DoDead();
                }
            }
        }
    }

    /// <summary>
    /// Opens the material window (arguments -1, 2) over the backing sheet, and hides the game-over
    /// window when this follows a game over.
    /// </summary>
    private void ShowResult()
    {
        materialWindow.OpenWindow(-1, 2);
        setting.backSeet.SetActive(true);
        if (GlobalParam.nowStep == GlobalParam.STEP.GAMEOVER)
        {
            gameOverWindow.SetActive(false);
        }
    }

    /// <summary>
    /// Outside a battle zone, an unseen tutorial 3 replaces the whole window. Otherwise the window
    /// opens; the ad button appears only when an ad is available and the stage is not a battle
    /// zone.
    /// </summary>
    public void ShowGameOverWindow()
    {
        setting.backSeet.SetActive(true);
        if (PlayerPrefs.GetInt("TrainingTyutorealFlg3") == 0 && !GlobalParam.battleZoneFlg)
        {
            setting.tyutorealControoler.CallShowText(3);
        }
        else
        {
            gameOverWindow.SetActive(true);
            if (!GlobalParam.battleZoneFlg)
            {
                gameOverWindow.GetComponent<GameOverWindow>().ShowWindow(false);
            }
            mainButtonObj.SetActive(false);
            if (setting.aDController.unityAdsButton.CheckGameOverAdButton() && !GlobalParam.battleZoneFlg)
            {
                AdButtonObj.SetActive(true);
            }
            else
            {
                AdButtonObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A battle zone reuses the game-over window as its result screen, with the main and ad buttons
    /// hidden.
    /// </summary>
    public void ShowGameClearButton()
    {
        if (GlobalParam.battleZoneFlg)
        {
            gameOverWindow.SetActive(true);
            mainButtonObj.SetActive(false);
            AdButtonObj.SetActive(false);
        }
        else
        {
            gameClearObj.SetActive(true);
        }
    }

    /// <summary>
    /// After a clear this works in two presses when anything was collected: the first opens the
    /// result window, and the second saves items and leaves. After a game over it leaves without
    /// saving items.
    /// </summary>
    public void BackHomeButton()
    {
        gameOverWindow.SetActive(false);
        gameClearObj.SetActive(false);
        setting.skillControoler.SkillChageTimeReflesh();
        if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR)
        {
            setting.backSeet.SetActive(false);
            // For example, one item and no skills with the results not yet shown opens the result
            // window; a second press takes the else branch.
            if (((GlobalParam.getSkillCount + GlobalParam.getItemCount) > 0) && !ShowResultFlg)
            {
                materialWindow.CheckitemFlg = false;
                ShowResult();
                ShowResultFlg = true;
            }
            else
            {
                SaveGetItems();
                if (GlobalParam.battleZoneFlg)
                {
                    // The ending is scheduled only for battleRank 0 when EndingFlg has not been
                    // set.
                    if ((GlobalParam.battleRank == 0) && (PlayerPrefs.GetInt("EndingFlg") == 0))
                    {
                        Invoke("MoveEnding", 1);
                    }
                }
                else
                {
                    setting.battleViwe.BackHomeAnimation();
                }
                Invoke("MoveHome", 1.5f);
            }
        }
        else
        {
            Invoke("MoveHome", 1);
        }
    }

    /// <summary>
    /// Fades out by playing the blackFeed tween backwards, then loads the scene 0.5 s later.
    /// </summary>
    private void MoveEnding()
    {
        setting.blackFeed.SetActive(true);
        setting.blackFeed.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        Invoke("GoEnding", 0.5f);
    }

    private void GoEnding()
    {
        GlobalParam.endingFlg = true;
        Application.LoadLevel("Event");
    }

    public void ShowGetItemButton()
    {
        materialWindow.CheckitemFlg = true;
        ShowResult();
    }

    /// <summary>
    /// Same fade as MoveEnding, ending in the Home scene.
    /// </summary>
    private void MoveHome()
    {
        setting.blackFeed.SetActive(true);
        setting.blackFeed.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        Invoke("GoHome", 0.5f);
    }

    private void GoHome()
    {
        // Cleared so the next Main load starts a fresh run in ResetGameData.
        GlobalParam.contenueFlg = false;
        Application.LoadLevel("Home");
    }

    /// <summary>
    /// Sets contenueFlg so the next Main keeps collected items and heals. After a boss stage in
    /// AreaID 1, the next load is AreaID 2, stage 0; otherwise stage 1 becomes stage 2. The scene
    /// reloads after the 2.5 s area animation.
    /// </summary>
    public void NextStargeButton()
    {
        gameClearObj.SetActive(false);
        setting.backSeet.SetActive(true);
        GlobalParam.contenueFlg = true;
        if (GlobalParam.bossFlg)
        {
            GlobalParam.AreaID++;
            GlobalParam.AreaStageID = 0;
        }
        else
        {
            GlobalParam.AreaStageID++;
        }
        setting.battleViwe.AreaMoveAnimation();
        Invoke("MoveMain", 2.5f);
    }

    private void MoveMain()
    {
        Application.LoadLevel("Main");
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so this stalls while timeScale is 0. It saves only during
    /// GAME, which StopButton also suspends by setting nowStep to NONE.
    /// </summary>
    private IEnumerator SaveGameTotalTime()
    {
        while (true)
        {
            if (GlobalParam.nowStep == GlobalParam.STEP.GAME)
            {
                PlayerPrefs.SetFloat("TotalGameTime", GlobalParam.totalGameTime);

                // The position is kept only when the player stands on ground, is not falling and
                // is above y = -1.
                if ((!setting.playerScript.foolDownFlg) && (setting.playerScript.IsGrounded()))
                {
                    if (setting.playerScript._transForm.position.y > -1)
                    {
                        playerPastTimePos = setting.playerObj.position;
                    }
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void OffBlackFeed()
    {
        setting.blackFeed.SetActive(false);
    }

    public void CloseDungeonWindow()
    {
        setting.backSeet.SetActive(false);
        dungeonControoler.gameObject.SetActive(false);
        gameClearObj.SetActive(true);
    }

    /// <summary>
    /// Freezes time and the step machine: with nowStep and nextStep both NONE, Update matches no
    /// case. It must be paired with CloseStopButton; a second call before closing would save 0 and
    /// NONE as the values to restore.
    /// </summary>
    public void StopButton()
    {
        tmpTimeScal = Time.timeScale;
        Time.timeScale = 0;
        tmpStep = GlobalParam.nowStep;
        GlobalParam.nowStep = GlobalParam.STEP.NONE;
        yesNoButtonControoler.ShowYesNoWindow(4, 0, 0);
    }

    public void CloseStopButton()
    {
        Time.timeScale = tmpTimeScal;
        GlobalParam.nowStep = tmpStep;
    }

	/// <summary>
	/// Walks the first getItemCount + getSkillCount entries of GetState.getMaterialDataList and
	/// stores each one according to its ATK marker. A value of -20000 increments a per-ID
	/// PlayerPrefs counter. A value of -10000 is saved as a skill with 17 values, slots 6 and 7
	/// taken from PlayerData.SkillDatas for that ID. Anything else is saved as an item that keeps
	/// its ATK.
	/// </summary>
	public void SaveGetItems()
	{
		int[] saveParam = new int[17];
		for (int i = 0; i < (GlobalParam.getItemCount + GlobalParam.getSkillCount); i++)
		{
			if (GetState.getMaterialDataList[i].ATK == (-20000))
			{
				int kyoukaCount = PlayerPrefs.GetInt("KyoukaItem_" + GetState.getMaterialDataList[i].ID);
				kyoukaCount++;
				PlayerPrefs.SetInt("KyoukaItem_" + GetState.getMaterialDataList[i].ID, kyoukaCount);
			}
			else if (GetState.getMaterialDataList[i].ATK == (-10000))
			{
				saveParam[0] = GetState.getMaterialDataList[i].ID;
				saveParam[1] = 0;
				saveParam[2] = GetState.getMaterialDataList[i].DEF;
				saveParam[3] = GetState.getMaterialDataList[i].param1;
				saveParam[4] = GetState.getMaterialDataList[i].param2;
				saveParam[5] = GetState.getMaterialDataList[i].param3;
				saveParam[6] = PlayerData.SkillDatas[GetState.getMaterialDataList[i].ID, 6];
				saveParam[7] = PlayerData.SkillDatas[GetState.getMaterialDataList[i].ID, 7];
				saveParam[8] = GetState.getMaterialDataList[i].Sp_id1;
				saveParam[9] = GetState.getMaterialDataList[i].Sp_id_kouka1;
				saveParam[10] = GetState.getMaterialDataList[i].Sp_id2;
				saveParam[11] = GetState.getMaterialDataList[i].Sp_id_kouka2;
				saveParam[12] = GetState.getMaterialDataList[i].Sp_id3;
				saveParam[13] = GetState.getMaterialDataList[i].Sp_id_kouka3;
				saveParam[14] = GetState.getMaterialDataList[i].rearty;
				saveParam[15] = GetState.getMaterialDataList[i].Level;
				saveParam[16] = GetState.getMaterialDataList[i].getNum;
				GetState.SetSkillData(saveParam, -1);
			}
			else
			{
				saveParam[0] = GetState.getMaterialDataList[i].ID;
				saveParam[1] = GetState.getMaterialDataList[i].ATK;
				saveParam[2] = GetState.getMaterialDataList[i].DEF;
				saveParam[3] = GetState.getMaterialDataList[i].param1;
				saveParam[4] = GetState.getMaterialDataList[i].param2;
				saveParam[5] = GetState.getMaterialDataList[i].param3;
				saveParam[6] = GetState.getMaterialDataList[i].Sp_id1;
				saveParam[7] = GetState.getMaterialDataList[i].Sp_id_kouka1;
				saveParam[8] = GetState.getMaterialDataList[i].Sp_id2;
				saveParam[9] = GetState.getMaterialDataList[i].Sp_id_kouka2;
				saveParam[10] = GetState.getMaterialDataList[i].Sp_id3;
				saveParam[11] = GetState.getMaterialDataList[i].Sp_id_kouka3;
				saveParam[12] = GetState.getMaterialDataList[i].rearty;
				saveParam[13] = GetState.getMaterialDataList[i].Level;
				saveParam[14] = GetState.getMaterialDataList[i].getNum;
				saveParam[16] = 0;
				GetState.SetItemData(saveParam, -1);
			}
		}
	}
}
