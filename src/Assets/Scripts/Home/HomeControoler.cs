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
	public GameObject meinMenuButton;
	public GameObject showAdMuviewButton;
	public GameObject areaMoveEff;
	public GameObject[] bage;
	public Text[] bageText;
	public TweenScale[] healItemObj;
	public Text[] healItemNum;
	public Text logionBunasSoulText;
	public Text loginBunasTicketText;

	void Start()
	{
		//初回起動ならゲームデータを入れる
		if (!PlayerPrefs.HasKey("GameDataInstance"))
		{
			GetState.GameDataInstance();
		}
		GetState.GetPlayerStatsu();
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
		OpenMaterialEquipeWindow(seFlg);
	}

	public void OpenSkillSetWindow(bool seFlg)
	{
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
		kyoukaWindow.OpenWindow(tab);
	}

	public void OpenUnitChangeWindow()
	{
		unitListWindow.OpenWindow();
	}

	//宝箱を開けるか聞く
	public void OpenGetSkillWindow()
	{
		OpenYesNoWindow(0, 0, 0);
	}

	public void OpenRankerindow()
	{
		rankerWindow.SetActive(true);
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
