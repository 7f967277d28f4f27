/*
 * Shows a rewarded video through Unity Ads and hands the outcome to ADController, which grants the
 * reward or handles a skip or failure and then closes the ad UI. Button availability depends on
 * timestamps stored in PlayerPrefs under separate keys, each with its own cooldown. In the Home
 * scene, Start checks the main ad buttons at once and then polls every second until they become
 * available, when the polling stops.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsButton : MonoBehaviour
{
	public ADController aDController;
	public SoundController soundControler;
	bool gameOverAdFlg;


	public string placementId = "rewardedVideo";
	public string gameId = "YOUR_GAME_ID";

	void Start ()
	{
		// Initialization runs only when the placement is not yet ready and the platform supports
		// ads.
		if (!Advertisement.IsReady (placementId) && Advertisement.isSupported)
		{
			Advertisement.Initialize(gameId, true);
		}


		if (Application.loadedLevelName == "Home") {
			// The coroutine is started by name so that StopCoroutine with the same string can end
			// it.
			StartCoroutine ("CheckAdButtonCrutin");
			CheckAdButton ();
		}
			
	}

	public void ShowAd ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;

		if (Application.loadedLevelName == "Home") {
			// In Home the window flag is set while the ad plays, unless loginAdButton is set.
			if (!GlobalParam.loginAdButton) {
				GlobalParam.windowOpenFlg [1] = true;
			}
		}


		Advertisement.Show(placementId, options);
	}

	private void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			Debug.Log ("Video completed - Offer a reward to the player");
			aDController.GetAdReword ();


		}else if (result == ShowResult.Skipped) {
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");
			aDController.AdMovieLoadDeald ();

		}else if (result == ShowResult.Failed) {
			
			Debug.LogError ("Video failed to show");
			aDController.AdMovieLoadDeald ();

		}
		// Called after every result, so the ad UI closes whether the player was rewarded or not.
		aDController.AdMoviewClose ();

	}


	private IEnumerator CheckAdButtonCrutin(){
		while (true) {
			CheckAdButton ();
			yield return new WaitForSeconds (1.0f);
		}
	}

	/// <summary>
	/// Both ad buttons are switched together; once they become visible the one-second polling stops
	/// and they are not hidden again by this loop.
	/// </summary>
	void CheckAdButton(){
		gameOverAdFlg = false;

		if (CheckShowAdButtonEnable ()) {
			aDController.adMovieButton [0].SetActive (true);
			aDController.adMovieButton [1].SetActive (true);
			StopCoroutine ("CheckAdButtonCrutin");
		} else {
			aDController.adMovieButton [0].SetActive (false);
			aDController.adMovieButton [1].SetActive (false);
		}
	}

	public bool CheckShowAdButtonEnable(){
		gameOverAdFlg = false;

		if (PlayerPrefs.HasKey ("AdButtonTime")) {

			string gameOverAdButtonTime = PlayerPrefs.GetString ("AdButtonTime");
			System.DateTime tmp = System.DateTime.Parse (gameOverAdButtonTime);
			System.TimeSpan totalTime = System.DateTime.Now - tmp;
			// Minutes is the minutes component of the span, so the TotalHours test covers spans of
			// an hour or more; e.g. 9 min gives true, 8 min 59 s gives false. No stored time also
			// enables the button.
			if (totalTime.Minutes > 8 || totalTime.TotalHours >= 1) {
				gameOverAdFlg = true;
			}
		} else {
			gameOverAdFlg = true;
		}
		return gameOverAdFlg;
	}

	public bool CheckShowBattleAdButtonEnable(){
		gameOverAdFlg = false;

		if (PlayerPrefs.HasKey ("GetBattleShearButtonTime")) {
			

			string gameOverAdButtonTime = PlayerPrefs.GetString ("GetBattleShearButtonTime");
			long tmp = System.Convert.ToInt64 (gameOverAdButtonTime);
			// Tick difference divided by 10,000,000 gives seconds and by 60 gives minutes; the
			// threshold 60*72 = 4320 minutes is 72 hours.
			long totalTime = (System.DateTime.Now.Ticks - tmp)/10000000/60;
			if (totalTime >= 60*72) {
				gameOverAdFlg = true;
			}
		} else {
			gameOverAdFlg = true;
		}
		return gameOverAdFlg;
	}

	public bool CheckGameOverAdButton(){
		bool flg = false;
		// Both branches also require the ad to be ready; the cooldown here is more than 20 whole
		// minutes, with the same minutes-component and TotalHours test as above.
		if (!PlayerPrefs.HasKey ("GameOverAdButtonTime") && Advertisement.IsReady(placementId)) {
			flg = true;
		}
		if (PlayerPrefs.HasKey ("GameOverAdButtonTime")) {

			string gameOverAdButtonTime = PlayerPrefs.GetString ("GameOverAdButtonTime");
			System.DateTime tmp = System.DateTime.Parse (gameOverAdButtonTime);
			System.TimeSpan totalTime = System.DateTime.Now - tmp;
			if (totalTime.Minutes > 20 || totalTime.TotalHours >= 1) {
				if (Advertisement.IsReady(placementId)) {
					flg = true;
				}
			}
		} else {
			if (Advertisement.IsReady(placementId)) {
				flg = true;
			}
		}
		return flg;
	}
}
