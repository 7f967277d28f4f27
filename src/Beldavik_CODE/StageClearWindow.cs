/*
 * Shows the stage-clear result window and records the run's outcome. OpenWindow shows the window
 * and back sheet, links each plate to it, adds the earned demon points to the saved total, and
 * resets saved dungeon progress for the next run. It then reveals the three result lines one after
 * another, each with a sound. CloseButton only returns home once the number of GetReword calls
 * equals rewordNum; otherwise it shows an alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageClearWindow : MonoBehaviour
{
	public StageClearPlate[] plate;
	public Text[] text;
	public GameObject newRecordMark;

	//順位に応じた報酬の獲得処理を追加するため変数取得
	public int rewordNum;
	int getRewordNum;

	//プレイ中のスクリプトを取得
	public GameControoler gameControoler;
    public Sprite blodBunasIcon;
	public GameObject[]  levelUpEff;
    public SpriteRenderer levelUpItemIcon;
    public Atlas itemAtlas;
    public TextMesh levelUpText;
    public GameObject buttonObj;
	public void OpenWindow()
	{
        gameControoler.setting.backSeet.SetActive(true);
		this.gameObject.SetActive(true);

        // Minutes are zero-padded but seconds are not, e.g. 125.5 gives "02:5.50 秒".
        this.text[0].text = (Mathf.Floor(GlobalParam.totalGameTime / 60)).ToString("00") + ":" + (GlobalParam.totalGameTime % 60).ToString("F2")+" 秒";

        for(int i = 0; i < plate.Length; i++)
        {
            // Each plate gets this window and its array index before it is shown.
            plate[i].stageClearWindow = this;
            plate[i].id = i;
            plate[i].ShowPlate();
        }

        

        int getPoint = GetState.GetDemonPoint();
        this.text[2].text = getPoint + "pt";
        // Adds to the stored total; a missing key reads as 0.
        PlayerPrefs.SetInt("HaveDemonPower", PlayerPrefs.GetInt("HaveDemonPower") + getPoint);

        //次回のプレイのためにダンジョンの初期化
        PlayerPrefs.DeleteKey("ClearDungenNum");
        PlayerPrefs.DeleteKey("NowStageAreaNum");
        PlayerPrefs.DeleteKey("NowStageNum");

        PlayerPrefs.DeleteKey("LittleBossDefeatFlg");
        PlayerPrefs.DeleteKey("difficultLevel");
        PlayerPrefs.DeleteKey("TotalGameTime");
        PlayerPrefs.SetFloat("clearTime", 0);
        PlayerPrefs.SetFloat("LastClearTime", 0);
        PlayerPrefs.SetInt("LastClearStage", 0);
        PlayerPrefs.SetInt("LastClearStageArea", 0);
        //リザルトの各項目の演出を少し遅らせて表示
        Invoke("ShowText1", 0.35f);
        Invoke("ShowText2", 0.7f);
        Invoke("ShowText3", 1.05f);
    }

    void ShowText1()
    {
        this.text[0].gameObject.SetActive(true);
        gameControoler.setting.soundController.SoundPlay(5);
    }
    void ShowText2()
    {
        this.text[1].gameObject.SetActive(true);
        gameControoler.setting.soundController.SoundPlay(5);
    }
    void ShowText3()
    {
        this.text[2].gameObject.SetActive(true);
        gameControoler.setting.soundController.SoundPlay(6);
    }


	public void CloseButton()
	{
        // getRewordNum starts at 0 and is never reset, so it must reach rewordNum exactly.
        if (rewordNum == getRewordNum)
        {
            gameControoler.setting.backSeet.SetActive(false);
            this.gameObject.SetActive(false);
            gameControoler.BackHomeButton();
        }else
        {
            gameControoler.setting.ararrtControoler.ShowArrart(5);
        }

	}
    public void GetReword(int id)
    {
        // The id argument is ignored; every call adds one, so repeated calls from the same plate
        // also count.
        getRewordNum++;
    }
    /// <summary>
    /// Hides the level-up icon and the first three effects, then shows the window, its button and
    /// the back sheet again.
    /// </summary>
    void EndEff()
    {
        levelUpItemIcon.gameObject.SetActive(false);
        levelUpEff[0].SetActive(false);
        levelUpEff[1].SetActive(false);
        levelUpEff[2].SetActive(false);
        this.gameObject.SetActive(true);
        buttonObj.SetActive(true);
        gameControoler.setting.backSeet.SetActive(true);
    }
}
