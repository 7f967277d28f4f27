/*
 * Initialises the Google mobile ad plugin once. On the Home scene it counts visits in PlayerPrefs
 * so that an interstitial appears on every fifth visit, then asks components on the same
 * GameObject for a banner through SendMessage. ShowAdMoviewButton requests the rewarded movie only
 * while adMovierShow is false. GetAdReword grants a reward that depends on the scene and on
 * GlobalParam.loginAdButton, and saves the grant time. AdMoviewClose or AdMovieLoadDeald then
 * clear window flags and adMovierShow so the movie can be requested again.
 */
using UnityEngine;

//GoogleMobileAdsのプラグインが使用できるかの確認を行うスクリプト
public class ADController : MonoBehaviour {

    public SettingManerger setting;
    public GameObject[] adMovieButton;

	int maxAdAccoiunt;
    public UnityAdsButton unityAdsButton;
    bool adMovierShow;
    void Awake()
	{
        if (!GoogleMobileAd.IsInited)
        {
            GoogleMobileAd.Init();
        }

        // maxAdAccoiunt is only set here, so InterStatiol must run after it; in other scenes it
        // stays 0, and any call would show an interstitial every time.
        if (Application.loadedLevelName == "Home")
        {
            if (Application.systemLanguage.ToString() != "Japanese")
            {
                maxAdAccoiunt = 5;
            }else
            {
                maxAdAccoiunt = 5;
            }
            InterStatiol();
            ShowAd();
        }
	}

	public void HideAd()
	{
		this.gameObject.SendMessage("HideBanner");
	}
	public void ShowAd()
	{
		this.gameObject.SendMessage("ShowBanner");
	}


    //広告の表示時間
	public void InterStatiol()
	{
		int tmpCount = 0;

        if (PlayerPrefs.HasKey("ADCount"))
        {
            tmpCount = PlayerPrefs.GetInt("ADCount");
        }

        // Example: a stored 4 becomes 5, reaches the threshold, shows the interstitial and saves
        // 0, while a stored 2 just saves 3; a missing key starts from 0.
        tmpCount++;

        if (tmpCount >= maxAdAccoiunt)
        {

            GoogleMobileAd.StartInterstitialAd();
            tmpCount = 0;
        }

            PlayerPrefs.SetInt("ADCount", tmpCount);
    }

    public void ShowAdMoviewButton()
    {
        if (!adMovierShow)
        {
            unityAdsButton.ShowAd();
            adMovierShow = true;
        }
    }

    void AdLoadOKFlg()
    {
    }
    public void GetAdReword()
    {
        if (Application.loadedLevelName == "Home")
        {
            setting.soundController.SoundPlay(24);
            if (GlobalParam.loginAdButton)
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem")+100);
                PlayerPrefs.SetInt("ParkGatyaTcikets", PlayerPrefs.GetInt("ParkGatyaTcikets") + 2);
                setting.homeControoler.showAdMuviewButton.SetActive(false);
                setting.ararrtControoler.ShowArrart(16);
                setting.homeControoler.logionBunasSoulText.text = "x 150";
                setting.homeControoler.loginBunasTicketText.text ="お宝チケット x3";
            }else
            {
                // Updates both the in-memory gem count and the saved one.
                GlobalParam.haveGem += 200;
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 200);
                setting.aDController.adMovieButton[0].SetActive(false);
                setting.aDController.adMovieButton[1].SetActive(false);
                setting.ararrtControoler.ShowArrart(12);

            }
            System.DateTime nowTime = System.DateTime.Now;
            PlayerPrefs.SetString("AdButtonTime", nowTime.ToString());
        }else
        {
            setting.gameControoler.rezarectEff.SetActive(true);
            setting.gameControoler.AdButtonObj.SetActive(false);
            setting.soundController.SoundPlay(25);
            setting.gameControoler.SaveGetItems();
            System.DateTime nowTime = System.DateTime.Now;
            PlayerPrefs.SetString("GameOverAdButtonTime", nowTime.ToString());
        }
    }

    public void AdMoviewClose()
    {

        if (Application.loadedLevelName == "Home")
        {
            if (!GlobalParam.loginAdButton)
            {
                GlobalParam.windowOpenFlg[1] = false;
            }
            // In Home the login flag is cleared 0.1 s later through Invoke rather than at once.
            Invoke("LoginAdFlgOff", 0.1f);
        }
        else
        {
            GlobalParam.windowOpenFlg[0] = false;
        }
        adMovierShow = false;
    }
    void LoginAdFlgOff()
    {
        GlobalParam.loginAdButton = false;

    }
    public void AdMovieLoadDeald()
    {
        
        // A failed load closes window 0 and shows alert 6.
        GlobalParam.windowOpenFlg[0] = false;
        setting.ararrtControoler.ShowArrart(6);
        adMovierShow = false;
    }
}
