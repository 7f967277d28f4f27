/*
 * Drives one shared confirmation dialog whose meaning is set by a type code. ShowYesNoWindow
 * stores the type and two parameters, and Button1 (yes) and Button2 (no) switch on the stored type
 * to act on them later. The actions spend tickets, gems, demon power or unlock points kept in
 * PlayerPrefs, start timed scene changes, or swap the active unit. Scene changes use Invoke with
 * method names as strings, so GoToFloor, MoveHome, MoveMain and ShowBlackEff must keep those
 * names. Both buttons ignore input while GlobalParam.windowOpenFlg[1] is true.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class YesNoButtonControoler : MonoBehaviour 
{
	public Text text;
	public Text[] buttonLabel;
	public SettingManerger setting;
	public HomeControoler homeControoler;
	/// <summary>
	/// type, param1 and param2 are set only by ShowYesNoWindow. Every later handler reads them,
	/// including the delayed Invoke targets, so reopening the dialog before those fire changes what
	/// they do.
	/// </summary>
	private int type;
	private int param1;
	private int param2;
	public GameObject demonPowerUpEff;
	public GameObject demonPowerChageEff;
	public DOTweenAnimation[] backFeedObj;
	public GameObject torejarBoxPos;
	public GameObject torejyarObj;

	public void ShowYesNoWindow(int _type,int _param1,int _param2)
	{
		gameObject.SetActive (true);
		param1 = _param1;
		param2 = _param2;
		type = _type;

		buttonLabel [0].text = "YES";
		buttonLabel [1].text = "NO";	
	
		// The prompt is built only when langage is 0. For any other value the label keeps whatever
		// it held before.
		if (GlobalParam.langage == 0) 
		{
			switch (type) 
			{
				case 0:
			

					// Tickets take priority over gold. With any ticket left, the prompt offers the
					// ticket and shows how many remain.
					if (PlayerPrefs.GetInt ("ParkGatyaTcikets") <= 0) 
					{
						text.text = "<color=#ffee88>"+GetState.GetGatyaPoint()+ "</color>ゴールドを使って\n金の宝箱を開けますか？";
					} 
					else
					{
						text.text = "お宝チケットを使って\n金の宝箱を開けますか？";
						text.text+="\n\n<color=#ffee88>お宝チケット:"+PlayerPrefs.GetInt("ParkGatyaTcikets")+"枚</color>";
					}

					break;

				case 1:
					text.text = "フロア\n<color=#ffee88>" +(param1 + 1) + " - " + (param2 + 1) +"</color>\nを開始しますか？";
					break;

				case 2:
					text.text = "ブラッドポイントを\n<color=#ffee88>" + param2 + "</color>使って\n" + PlayerData.bonusName [param1] + "を強化しますか？";
					break;

				case 3:
					text.text = "ステージ\n<color=#ffee88>" +(param1 + 1) + " - " + (param2 + 1) +"</color>\nを開始しますか？";
					break;

				case 4:
					text.text= "諦めて\nゲームオーバーにしますか？";
					break;

				case 5:

					// Types 5 to 8 clear windowOpenFlg[1] when shown, because Button1 and Button2
					// ignore input while it is set.
					GlobalParam.windowOpenFlg [1] = false;
					text.text = "キャラクターを" + PlayerData.UnitNameJP [param1] + "に変更しますか？";

					break;

				case 6:

					GlobalParam.windowOpenFlg [1] = false;
					text.text = PlayerData.UnitNameJP [param2] + "の装備を"+ PlayerData.UnitNameJP [param1]+"に移しますか？\n" +
						"レベル制限で装備できないアイテムは外されます";

					break;

				case 7:

					GlobalParam.windowOpenFlg [1] = false;
					text.text = "アビリティポイントを\n<color=#ffee88>" + PlayerData.UnitAbirtyDatas [param1, 2] +"</color>使って\nこのアビリティを\n習得しますか？";

					break;
				
				case 8:

				
					GlobalParam.windowOpenFlg [1] = false;
					text.text = "無双ランク"+(param1+1)+"位 <color=#ffee88>"+ EnemyData.RankerName[param1]+"</color>に戦いを挑みますか？";

					break;

			}
		}
	}

	public void Button1()
	{
		if (!GlobalParam.windowOpenFlg [1]) 
		{
			switch (type) 
			{
				case 0:
					
			
					// Opening the box requires both GetSkillIndex and GetItemDataIndex to differ
					// from -1. Otherwise alert 3 is shown and nothing is spent.
					if (GetState.GetSkillIndex() != -1 && GetState.GetItemDataIndex () != -1) 
					{
						if (PlayerPrefs.GetInt ("ParkGatyaTcikets") > 0) 
						{
						
							// A ticket is spent before any gems. When the count reaches zero the
							// badge is hidden; otherwise its count is refreshed.
							PlayerPrefs.SetInt ("ParkGatyaTcikets",PlayerPrefs.GetInt ("ParkGatyaTcikets") - 1);

							if (PlayerPrefs.GetInt ("ParkGatyaTcikets") == 0) 
							{
								homeControoler.bage[0].SetActive (false);
							} 
							else 
							{
								homeControoler.bageText [0].text = PlayerPrefs.GetInt ("ParkGatyaTcikets").ToString ();
							}
					
							homeControoler.CloseYesNoWindow ();
							GetTorejyarBox ();
						} 
						else 
						{


							// If haveGem is below the cost, alert 2 is shown and nothing changes.
							// Otherwise the cost is subtracted from the stored Gem value and
							// haveGem is reloaded from it, keeping the two in step.
							if (GlobalParam.haveGem < GetState.GetGatyaPoint ()) 
							{
								homeControoler.setting.ararrtControoler.ShowArrart (2);
							} 
							else 
							{


								homeControoler.CloseYesNoWindow ();

								GetTorejyarBox ();

								setting.soundController.SoundPlay (9);
								PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") - GetState.GetGatyaPoint ());
								GlobalParam.haveGem = PlayerPrefs.GetInt ("Gem");
							}
						}
					} 
					else 
					{
						setting.ararrtControoler.ShowArrart (3);
					}

				
					break;

				case 1:

					setting.soundController.SoundPlay(1);

					gameObject.SetActive (false);
				
					// Plays the area move animation of whichever scene is active.
					// ChangeSean(false) then loads Main after 2 seconds with param1 as the area.
					if (SceneManager.GetActiveScene().name == "Main") 
					{
						setting.battleViwe.AreaMoveAnimation ();
						setting.backSeet.SetActive (false);
					}
					else 
					{
						setting.homeControoler.AreaMoveAnimation ();
					}
					ChangeSean (false);



					break;

				case 2:

					// Demon power is spent only if enough is held. The new total and the raised
					// level of bonus param1 are both written to PlayerPrefs.
					if (GlobalParam.HaveDemonsPower >= param2) 
					{
						GlobalParam.HaveDemonsPower -= param2;
						PlayerPrefs.SetInt ("HaveDemonPower", GlobalParam.HaveDemonsPower);
						PlayerPrefs.SetInt ("DemonPower" + param1, PlayerPrefs.GetInt ("DemonPower" + param1) + 1);
						gameObject.SetActive (false);
						ShowEff ();
					} 
					else 
					{
						setting.ararrtControoler.ShowArrart (4);
					}
					break;

				case 3:

					setting.soundController.SoundPlay (1);
					gameObject.SetActive (false);
					setting.homeControoler.AreaMoveAnimation ();
					// The black overlay appears at 2 seconds and the scene loads at 2.5 seconds,
					// so the overlay is up before Main loads.
					Invoke ("ShowBlackEff", 2f);
					Invoke ("GoToFloor", 2.5f);

					break;

				case 4:

					setting.playerScript.Dead ();
					setting.gameControoler.CloseStopButton ();
					
					gameObject.SetActive (false);
					break;

				case 5:


					ChangeUnit (true);
					break;


				case 6:	

					ChangeUnit (true);
				
					break;

				case 7:


					// Ability param1 is unlocked first, then the ability window reopens for
					// param2, so param2 must carry the unit id for type 7.
					CheckUnitAbirtyUnrock ();
					gameObject.SetActive (false);
					GlobalParam.windowOpenFlg [2] = false;
					setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.OpenWindow(param2);
					break;

				case 8:

					setting.soundController.SoundPlay (1);
					gameObject.SetActive (false);
					setting.homeControoler.AreaMoveAnimation ();
					ChangeSean (false);
					GlobalParam.windowOpenFlg [2] = false;
					
					break;
			}

			
		}
	}

	private void ShowEff()
	{
		demonPowerUpEff.SetActive (true);

		setting.soundController.SoundPlay (18);
	}

	private void EndParkGatya()
	{
		setting.homeControoler.CloseGatyaWindow ();
	}

	private void EndReflesh()
	{
		Invoke ("EndReflesh2", 2f);
	}

	public void Button2()
	{
		if (!GlobalParam.windowOpenFlg [1]) 
		{
			switch (type) 
			{
				case 0:

					homeControoler.CloseYesNoWindow ();

					setting.soundController.SoundPlay (2);
					// For type 0, No closes the dialog and shows an ad.
					setting.aDController.ShowAd ();

					break;

				case 1:

					setting.soundController.SoundPlay (2);
					// No returns to the dungeon controller of the active scene: the game
					// controller's in Main, the home controller's elsewhere.
					if (SceneManager.GetActiveScene().name == "Main") 
					{
						gameObject.SetActive (false);
						setting.gameControoler.dungeonControoler.gameObject.SetActive (true);
					}
					else 
					{
						homeControoler.CloseYesNoWindow ();
						homeControoler.dungeonControoler.gameObject.SetActive (true);
					}
					break;

				case 3:

					homeControoler.CloseYesNoWindow ();
					setting.soundController.SoundPlay (2);
					homeControoler.dungeonControoler.gameObject.SetActive (true);
					break;
					
				case 4:
					
					setting.soundController.SoundPlay (2);
					gameObject.SetActive (false);
					setting.gameControoler.CloseStopButton ();

					break;

				case 5:

					setting.soundController.SoundPlay (2);
					gameObject.SetActive(false);
					GlobalParam.windowOpenFlg [1] = false;

					break;

				case 6:

					// No also calls ChangeUnit, so type 6 switches the unit with either button;
					// only the flag passed differs.
					ChangeUnit (false);

					break;

				case 7:


					setting.soundController.SoundPlay (2);
					gameObject.SetActive(false);
					GlobalParam.windowOpenFlg [2] = false;

					break;
				case 8:
					gameObject.SetActive (false);
					setting.soundController.SoundPlay (2);
					GlobalParam.windowOpenFlg [2] = false;
					setting.homeControoler.rankerWindow.gameObject.SetActive (true);
					break;

				// Types without a case here, such as 2, only close the dialog through the home
				// controller and play sound 2.
				default:

					homeControoler.CloseYesNoWindow ();

					setting.soundController.SoundPlay (2);

					break;
			}
		}
	}

	public void CloseYesNoWindow()
	{
		gameObject.SetActive (false);
	}



	void GoToFloor()
	{
		// Uses param1 as AreaID but leaves AreaStageID and battleZoneFlg as they were, unlike
		// MoveMain.
		GlobalParam.windowOpenFlg [0] = false;
		GlobalParam.AreaID = param1;
		SceneManager.LoadScene ("Main");
	}

	void ShowBlackEff()
	{
		if (SceneManager.GetActiveScene ().name == "Main") 
		{
			setting.blackFeed.SetActive (true);
			setting.blackFeed.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
		}
		else
		{
			setting.blackFeed.SetActive (true);
		}
	}

	/// <summary>
	/// For param1 from 0 to 4, writes a fixed 17-value record into skill slot 0; other ids leave
	/// the slot unchanged. It then saves NowUnitID and returns to Home after 2 seconds.
	/// </summary>
	void ChangeUnit(bool equipeSlideFlg)
	{
	
		switch (param1) 
		{
			case 0:

				int[] _dataBace0 = {33,33,15,0,0,0,0,0,0,0,0,1200,0,0,0,0,1};
				GetState.SetSkillData (_dataBace0,0);
				break;

			case 1:
				int[] _dataBace1 = {4,4,100,-1,-1,1000,-1,-1,-1,-1,-1,1800,-1,-1,0,0,1};
				GetState.SetSkillData (_dataBace1,0);
				break;

			case 2:
				int[] _dataBace2 = {28,28,110,50,7,100,-1,0,0,4,0,800,1,50,0,0,1};
				GetState.SetSkillData (_dataBace2,0);
				break;

			case 3:
				int[] _dataBace3 = {8,8,-25,50,-1,-1,-1,-1,-1,-1,-1,1200,-1,-1,0,0,1};
				GetState.SetSkillData (_dataBace3,0);
				break;

			case 4:
				int[] _dataBace4 = {23,23,70,5,10,200,125,0,0,1,0,1800,1,0,0,0,1};
				GetState.SetSkillData (_dataBace4,0);
				break;
		}	

		GlobalParam.windowOpenFlg [1] = false;

		PlayerPrefs.SetInt ("NowUnitID",param1);

		setting.soundController.SoundPlay (1);

		ChangeSean (true);
	}

	void ChangeSean(bool homeFlg)
	{


		if (homeFlg) 
		{
			Invoke ("MoveHome", 2f);
		} 
		else 
		{
		
			// On the Main path both fade tweens get 2 seconds to match the Invoke delay. The Home
			// path keeps their existing durations.
			backFeedObj [0].duration = 2f;
			backFeedObj [1].duration = 2f;
			Invoke ("MoveMain", 2f);
		}
		backFeedObj[0].gameObject.SetActive (true);
		// Both tweens play backwards, and only the first is activated here.
		backFeedObj [0].DOPlayBackwards ();
		backFeedObj [1].DOPlayBackwards ();
	}

	void MoveHome()
	{
		SceneManager.LoadScene ("Home");
	}

	void MoveMain()
	{

		GlobalParam.windowOpenFlg [0] = false;

		// For type 8, param1 is a ranker index: the area comes from column 1 of RankerDatas and
		// battleRank records the index. Otherwise param1 is the area and the stage restarts at 0.
		if (type == 8) 
		{
			GlobalParam.battleZoneFlg = true;
			GlobalParam.AreaID = EnemyData.RankerDatas [param1, 1];
			GlobalParam.battleRank = param1;
		} 
		else 
		{
			GlobalParam.battleZoneFlg = false;
			GlobalParam.AreaID = param1;
			GlobalParam.AreaStageID = 0;
		}
		SceneManager.LoadScene ("Main");

	}

	void CheckUnitAbirtyUnrock()
	{
		PlayerPrefs.SetInt ("UnitAbirtyClear" + param1, 1);
		// An ability whose column 0 is -1 also adds a unit. addUnitNum rises by one, for example
		// from 2 to 3, and PlayerLevel_3 starts at 0.
		if (PlayerData.UnitAbirtyDatas [param1, 0] == -1) 
		{
			int _addNum = PlayerPrefs.GetInt ("addUnitNum") + 1;

			PlayerPrefs.SetInt ("addUnitNum", _addNum);
			PlayerPrefs.SetInt ("PlayerLevel_" + _addNum, 0);

			setting.homeControoler.unitListWindow.OpenWindow ();
		}

		setting.soundController.SoundPlay (10);
		// Deducts the column 2 cost that the type 7 prompt showed, then refreshes the player
		// stats.
		PlayerPrefs.SetInt ("UnlockPoint", PlayerPrefs.GetInt ("UnlockPoint") - PlayerData.UnitAbirtyDatas [param1, 2]);
		GetState.GetPlayerStatsu ();
	}

	private void GetTorejyarBox()
	{
		// Spawns the box at the marker's position with the prefab's own rotation and hands it the
		// SettingManerger through DestroyObj.
		GameObject _torejyarInstance = Instantiate (torejyarObj,
			torejarBoxPos.transform.position, torejyarObj.transform.rotation);

		_torejyarInstance.GetComponent<DestroyObj> ().setting = setting;
		// Launches the box with a random rightward speed between 0.7 and 1 and an upward speed of
		// 2.45, then hides the main menu button.
		_torejyarInstance.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (0.7f, 1f), Random.Range (2.45f, 2.45f));

		setting.homeControoler.meinMenuButton.SetActive (false);
	}
}
