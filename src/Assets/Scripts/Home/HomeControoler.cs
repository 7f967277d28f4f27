/*
 * Opens the town's windows. Awake seeds first-run data and loads player stats before other
 * scripts' Start methods read them. Most open methods first call ShowTyutorealFirst. When it shows
 * an unseen tutorial it returns true, and this call does not open the window. The smithy and
 * ranker windows are also locked by LastClearArea, which shows an alert instead.
 */
using UnityEngine;
using UnityEngine.UI;

//町（ホーム）画面の窓をまとめて開け閉めする
public class HomeControoler : MonoBehaviour {

	public SettingManerger setting;
	public YesNoButtonControoler yesNoButtonControoler;
	public DungeonControoler dungeonControoler;
	public KyoukaWindow kyoukaWindow;
	public WeaponLevelUpWindow weaponLevelUpWindow;
	public SkillWindow skillWindow;
	public UnitListWindow unitListWindow;
	public GameObject rankerWindow;
	public RankerPlate rankerPlate;
	public GameObject meinMenuButton;
	public GameObject showAdMuviewButton;
	public GameObject areaMoveEff;
	public GameObject[] bage;
	public Text[] bageText;
	public TweenScale[] healItemObj;
	public Text[] healItemNum;
	public Text logionBunasSoulText;
	public Text loginBunasTicketText;

	void Awake()
	{
		//初回起動ならゲームデータを入れる（ほかのStartが読む前に）
		if (!PlayerPrefs.HasKey("GameDataInstance"))
		{
			GetState.GameDataInstance();
		}
		// Runs on every start, after the seeding, not only on first launch.
		GetState.GetPlayerStatsu();
	}

	void Start()
	{
		//初回は街の説明から
		ShowTyutorealFirst(0);
	}

	//その説明をまだ見ていなければ見せる（OKで開いた窓の処理にまた来る）
	bool ShowTyutorealFirst(int id)
	{
		// A key never saved reads 0, so each tutorial ID counts as unseen until its flag is
		// non-zero; the smithy, for example, uses TrainingTyutorealFlg7.
		if (PlayerPrefs.GetInt("TrainingTyutorealFlg" + id) == 0)
		{
			setting.tyutorealControoler.CallShowText(id);
			return true;
		}
		return false;
	}

	public void OpenYesNoWindow(int type, int param1, int param2)
	{
		yesNoButtonControoler.ShowYesNoWindow(type, param1, param2);
	}

	public void CloseYesNoWindow()
	{
		yesNoButtonControoler.CloseYesNoWindow();
	}

	public void OpenWeaponLevelWindow(bool seFlg)
	{
		if (!ShowTyutorealFirst(10))
		{
			OpenMaterialEquipeWindow(seFlg);
		}
	}

	public void OpenSkillSetWindow(bool seFlg)
	{
		// Opens the same window as OpenWeaponLevelWindow but skips tutorial 10.
		OpenMaterialEquipeWindow(seFlg);
	}

	public void OpenMaterialEquipeWindow(bool seFlg)
	{
		weaponLevelUpWindow.ShowMaterialWindow();
		if (seFlg)
		{
			setting.soundController.SoundPlay(0);
		}
	}

	public void OpenKyoukaWindow(int tab)
	{
		//フロア8（AreaID 7）をクリアするまでは使えない
		if (PlayerPrefs.GetInt("LastClearArea") < 7)
		{
			setting.ararrtControoler.ShowArrart(11);
		}
		else if (!ShowTyutorealFirst(7))
		{
			kyoukaWindow.OpenWindow(tab);
		}
	}

	public void OpenUnitChangeWindow()
	{
		if (!ShowTyutorealFirst(9))
		{
			unitListWindow.OpenWindow();
		}
	}

	//宝箱を開けるか聞く
	public void OpenGetSkillWindow()
	{
		if (!ShowTyutorealFirst(6))
		{
			OpenYesNoWindow(0, 0, 0);
		}
	}

	public void OpenRankerindow()
	{
		//フロア5（AreaID 4）をクリアするまでは挑めない
		if (PlayerPrefs.GetInt("LastClearArea") < 4)
		{
			setting.ararrtControoler.ShowArrart(18);
		}
		else if (!ShowTyutorealFirst(18))
		{
			rankerWindow.SetActive(true);
			rankerPlate.ShowPlate();
		}
	}

	public void CloseGatyaWindow()
	{
		meinMenuButton.SetActive(true);
	}

	public void AreaMoveAnimation()
	{
		areaMoveEff.SetActive(true);
		setting.soundController.SoundPlay(23);
	}
}
