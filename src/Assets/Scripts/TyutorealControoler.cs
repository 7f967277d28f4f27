/*
 * Runs the in-game tutorial pop-ups: each tutorial id has a title and a contiguous run of text
 * pages, and CallShowText opens the window on the first page of that id. NextButton and BackButton
 * step through the pages with ShowText, which shows the Next button while the following page
 * shares the id and the Close button on the last one. CloseTyutorealList records the tutorial as
 * seen in PlayerPrefs, runs the follow-up for that id (resume time, open another window, chain
 * another tutorial) and restores the saved GlobalParam.nowStep. While a tutorial is open,
 * GlobalParam.windowOpenFlg[0] is true; Off clears it, usually after a one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class TyutorealControoler : MonoBehaviour {

	public Text TextLabel;
	public GameObject textWindow;

	public GameObject[] tyutorealHand;

	/// <summary>
	/// The step that was current before the tutorial opened; CallShowText saves it before switching
	/// to STEP.TYUTOREAL, and CloseTyutorealList writes it back.
	/// </summary>
	GlobalParam.STEP tmpStep;

	/// <summary>
	/// True from CallShowText until CloseTyutorealList, so a second CallShowText while a tutorial
	/// is open only changes the title and does not restart pages or overwrite tmpStep.
	/// </summary>
	bool tyutorealFlg = false;

	public Text titletText;


	public SoundController soundController;

	public SettingManerger setting;


	private bool clickActive = false;

	/// <summary>
	/// Tutorial id currently open; it selects the pages in TyutorealTextJP and the follow-up action
	/// in CloseTyutorealList.
	/// </summary>
	private int nowID;

	/// <summary>
	/// Row index into the text tables of the page on screen; Next and Back move it by one.
	/// </summary>
	private int nowTextNum;

	public GameObject nextButton;

	public GameObject closeButton;
	public GameObject BackButtonObj;

	/// <summary>
	/// Titles indexed directly by tutorial id, 0 to 20; an id outside that range throws in
	/// CallShowText.
	/// </summary>
	private string[] TyutorealTitleJP = new string[]{
		"はじめに","上の階を目指そう","基本操作","ゲームオーバーについて","装備品について" ,
		"ゲームオーバーについて2","アビリティについて","鍛冶屋について","ステージクリアについて","ジョブとアビリティについて",
		"装備品の強化について","パリィについて","テクニック講座\n連続攻撃","テクニック講座\nジャンプ攻撃","弾き返しについて",
		"テクニック講座\n敵との距離とダメージ","チャージ攻撃について","フロアスキップ解放","地下闘技場について","天下一無双会について",
		"ヘビーアタックについて"
	};

	/// <summary>
	/// Each row is {page text, tutorial id as a string}. Rows of one id must stay contiguous,
	/// because paging moves by one row and stops where the id changes. Ids run 0 to 20 in order,
	/// e.g. rows 0-2 are id 0 and rows 6-11 are id 2.
	/// </summary>
	private string[,] TyutorealTextJP = new string[,]{
		{"ここは\n天下一無双会が開かれている\n中立都市「ム・ソウ」です" , "0"},
		{"ここには\n無双者たちが修行に励む\n巨大な塔「無双塔」が\nあります" , "0"},
		{"天下一無双会で\n勝ち上がるために\nまずは無双塔で修行をしましょう" , "0"},

		{"無双塔は\n無双者が強くなるための\n修行場所です" , "1"},
		{"ここで敵と戦いながら\nレベルを上げたり\n強い装備を手に入れたりして\n自分を強くしましょう" , "1"},
		{"上の階へ行くほど\n敵が強くなりますが\n手に入る装備品も強力になるので\n強くなるために\n上の階を目指しましょう！" , "1"},

		{"移動と通常攻撃は\n<color=#ffcc00>自動</color>で行います" , "2"},
		{"右下のボタンで\n<color=#ffcc00>チャージ攻撃</color>" , "2"},
		{"左下のボタンで\n<color=#ffcc00>ジャンプ</color>ができます" , "2"},
		{"ジャンプは\n<color=#ffcc00>連続2回</color>までできます" , "2"},
		{"スキルアイコンをタップすると\nそのスキルを使用します" , "2"},
		{"スキルは一度使うと\nリキャストされるまでは\nその<color=#ffcc00>スキルは使用できなくなります</color>" , "2"},

		{"あらら・・・\nやられてしまいましたね" , "3"},
		{"ゲームオーバーになると\n塔に入ってから獲得した<color=#ffcc00>装備品を\n全て失ってしまいます</color>" , "3"},
		{"良い装備品を手に入れたら\n無理せず街へ戻る方のが\n良いでしょう" , "3"},

		{"塔で装備品を見つけたら\n早速装備して見るとよいでしょう" , "4"},

		{"ゲームオーバーになるとブラッドポイントが獲得できます" , "5"},
		{"ブラッドポイントは血の祭壇でグウェインを強化する際に使用できます" , "5"},
		{"ただしゲームオーバーになると装備品のレベルが1に戻り、獲得していたアビリティも全て失ってしまいます" , "5"},
		{"ソウルや魔石は失いません" , "5"},

		{"アビリティはソウルを使うことで獲得することができます" , "6"},
		{"獲得できるアビリティはランダムなので、毎回手に入ったアビリティにあった方法でステージを攻略していきましょう" , "6"},

		{"鍛冶屋では\n<color=#ffcc00>装備品を強化</color>することができます" , "7"},
		{"装備品を強化するには\n<color=#ffcc00>強化石</color>が必要になります" , "7"},
		{"強化石は敵がドロップしますが\nショップで購入することもできます" , "7"},

		{"ステージをクリアすると\n先へ進むか\n街へ戻るか選択できます" , "8"},
		{"街へ戻れば\nそれまでに<color=#ffcc00>獲得した装備品を\n持ち帰る</color>ことができます" , "8"},
		{"先へ進む場合は\n次のステージに挑戦できます" , "8"},
		{"1フロアは3つのステージで出来ていて\nステージを全てクリアすると\nそのフロアはクリアとなります" , "8"},
		{"クリアしたフロアは\n<color=#ffcc00>街から直接来れるようになります</color>" , "8"},
		{"ただ途中でやられてしまうと\n<color=#ffcc00>獲得した装備品を失ってしまう</color>ので\n注意してください" , "8"},

		{"ここではジョブを変更したり\nアビリティを習得したりできます" , "9"},
		{"ジョブを変更すると\n<color=#ffcc00>キャラクターの性能</color>や\n<color=#ffcc00>固有スキル</color>が変わります" , "9"},
		{"<color=#ffcc00>連続ジャンプの回数</color>や\n<color=#ffcc00>足の速さも変わる</color>ので\n攻略中のステージにあったジョブに\n変更するといいでしょう" , "9"},
		{"また\nジョブによって\n<color=#ffcc00>得意な武器</color>が違います" , "9"},
		{"得意な武器を装備すると\n<color=#ffcc00>攻撃力上昇効果が1.2倍になる</color>ので\n主力武器によってジョブを変えても\nいいかもしれません" , "9"},
		{"アビリティは\nアビリティポイントを使って\n習得できます" , "9"},
		{"アビリティポイントは\n<color=#ffcc00>レベルアップする度に\n1pt獲得できます</color>" , "9"},

		{"回復薬は<color=#ffcc00>HPが0になった時に自動で使用されます</color>" , "10"},

		{"敵が攻撃してくる時\n<color=#ffcc00>頭の上にビックリマーク</color>が出現します" , "11"},
		{"これに合わせて\nチャージ攻撃を繰り出すと\n<color=#ffcc00>敵の攻撃をパリィできます</color>" , "11"},
		{"パリィすると\n敵はしばらく無防備になります" , "11"},
		{"この時\n<color=#ffcc00>与えるダメージが1.5倍になる</color>ので\n大ダメージを与えるチャンスになります" , "11"},
		{"また\nパリィが成功すると\n<color=#ffcc00>チャージ攻撃が\n即座にリキャスト</color>されます" , "11"},
		{"<color=#ffcc00>パリィが成功すれば\nすぐにチャージ攻撃ができる</color>\nことを覚えておきましょう" , "11"},

		{"連続攻撃は攻撃ボタンを連打してもできますが、攻撃ボタンを押しっぱなしにすることで最速で連続攻撃を出すことができます" , "12"},
		{"また攻撃ボタンを押しっぱなしにしてジャンプを連打することで通常攻撃を出し続けて移動することができます" , "12"},

		{"ジャンプ中に攻撃ボタンを押すとジャンプ攻撃がでます" , "13"},
		{"ジャンプ攻撃は通常攻撃と違い、移動しながら攻撃することができます" , "13"},
		{"敵の遠距離攻撃を弾き返しながら進みたい時などに有効です" , "13"},
		{"また攻撃ヒット時の敵のノックバック距離も短くなるので間合いを詰めながら攻撃したい時にも有効です" , "13"},

		{"敵の遠距離攻撃は\n通常攻撃を何回か当てるか\nチャージ攻撃で\n<color=#ffcc00>弾き返す</color>ことができます" , "14"},

		{"敵に与えるダメージはプレイヤーと敵との距離によって変ります" , "15"},
		{"敵に近い位置で攻撃を当てるほどダメージは大きくなり、敵のヒットバック距離も短くなります" , "15"},
		{"なるべく敵を引きつけてから攻撃するようにしましょう" , "15"},

		{"チャージ攻撃は\n無双者の代名詞です" , "16"},
		{"チャージ攻撃中は<color=#ffcc00>無敵になり\n攻撃力も上昇</color>します" , "16"},
		{"更にチャージ攻撃に\n当たった敵は<color=#ffcc00>吹っ飛びます</color>" , "16"},
		{"その他にも\n敵の<color=#ffcc00>遠距離攻撃を弾いたり\nパリィが発生する</color>など\nとても便利な攻撃です" , "16"},
		{"しかし\n一度チャージ攻撃を使うと\n<color=#ffcc00>リキャストされるまでは\n使用できなくなる</color>ので\n注意してください" , "16"},

		{"<color=#ffcc00>フロアスキップ</color>が解放されました" , "17"},
		{"これからは\n<color=#ffcc00>最新フロアの10％分</color>\n上のフロアも\n探索できるように\nなります" , "17"},
		{"<color=#ffcc00>一気にフロアを進めたり\nレベルの高い武器を狙う</color>際は\n最新フロアよりも上のフロアを\n探索してみましょう" , "17"},

		{"天下一無双会は\n無双塔の地下にある\n<color=#ffcc00>地下闘技場</color>で行われています" , "18"},
		{"あなたの最終目標は\nこの地下闘技場で\n絶対王者として君臨する\n<color=#ffcc00>無双ランク1位の\nラディオンを倒す</color>ことです" , "18"},
		{"ただ\nいきなりラディオンに\n挑めるわけではありません" , "18"},
		{"下位のランカーを\n一人ずつ倒して\n上位ランカーに\n挑めるようになりましょう" , "18"},

		{"いよいよ\n天下一無双会の試合です" , "19"},
		{"試合は\nあなたとランカーの\n一対一で行われます" , "19"},
		{"どちらかが\n<color=#ffcc00>戦闘不能になると試合終了</color>です" , "19"},
		{"なお\n天下一無双会では\n<color=#ffcc00>回復薬は使えない</color>ので\n注意してください" , "19"},
		{"それでは健闘を祈ります！" , "19"},

		{"敵の頭上に\n<color=#ffcc00>ドクロマークが表示されると\nヘビーアッタクを使ってきます</color>" , "20"},
		{"ヘビーアタックは\n<color=#ffcc00>チャージ攻撃で\nパリィをすることができません</color>" , "20"},
		{"敵がヘビーアタックを\n使ってきたときは\n避けるかスキルを当てて\nキャンセルさせましょう" , "20"}

	};

	/// <summary>
	/// Looked up by the same row index as the Japanese table, not by id; ShowText falls back to the
	/// Japanese row when the index is beyond this table's last row.
	/// </summary>
	private string[,] TyutorealTextEN = new string[,]{
		{"Ready?\n\nLet's begin our fight against the enemy!" , "0"},
		{"As the guiding spirit,\nyou must watch over your heroes, who fight by themselves, and guide them to victory.", "0"},
		{"First,\n let's take a quick look as your heroes fight.", "0"},

		{"Looks like they're not doing too well.", "1"},
		{"Let's cast a spirit spell to help out.", "1"},
		{"You can tap a spot on the ground to cast a spirit spell there.", "1"},

		{"Go ahead and give it a try.", "1"},
		{"You can only use spirit magic when you have power left in the magic gauge in the lower-right." , "2"},
		{"The magic gauge fills up over time." , "2"},
		{"If the magic gauge fills all the way up, the level of the spirit magic will increase and you will cast a stronger spell.", "2"},
		{"Rather than casting spells all the time, it's usually more effective to wait for the magic to level up before you cast.", "2"},
		{"Spirit magic does damage based on the average attack power of your party.", "2"},

		{"Now, let's try using a spirit blessing.","3"},
		{"Tap one of the hero icons on the bottom of the screen.","3"},

		{"A spirit blessing can be cast on one member of your party.", "4"},
		{"The HP of a member with a blessing will recover gradually over time.", "4"},
		{"Their movement and revival speed will also increase,\nso be sure to use it on your party member who needs it most." , "4"},
		{"Be careful though! \n\nWhile a spirit blessing is in effect, the magic gauge will recharge more slowly." , "4"},
		{"To remove the spirit blessing,\ntap again on the icon of the hero you blessed." , "4"},
		{"Your spirit blessing restores HP based on the average HP of your party." , "4"},

		{"After you've earned some gold, try raising the levels of your heroes.","5"},
		{"You can raise a hero's level from the Units screen.","5"},
		
		{"Finally, let's try using a spirit ability.","6"},
		{"There are three spirit abilities, all extremely powerful.","6"},
		{"[Spirit Beam Cannon]\n\nFries enemies with a giant beam cannon","6"},
		{"[Gold Rush]\n\nFor a limited time, you gain gold just by attacking enemies, and you also gain extra gold when you defeat them","6"},
		{"[Magic Burst]\n\nFor a limited time, your spirit magic gauge charges extremely fast","6"},
		{"After you use a spirit ability, you can't use another one for a little while, so be sure to use them carefully." , "6"},

		{"Uh-oh!\n\n Looks like your hero has been defeated.","7"},
		{"Don't worry, though." , "7"},
		{"If you leave him alone for a little bit, he will recover." , "7"},
		{"After all, he is a hero!" , "7"},
		
		{"This is a battle with an enemy boss.","8"},
		{"Boss battles have a time limit.","8"},
		{"Be careful!\n\nIf you don't defeat the boss within the time limit, you will lose the battle." ,"8"},
		
		{"It looks like you have collected a medal.","9"},
		{"Medals are used to teach your heroes new skills.","9"},
		{"How about teaching your hero something right now?","9"},
		{"New skills can be learned from the [ffcc00]Units[-] → [ffcc00]Equipment[-] screen.","9"},
		
		{"Now you can use the Boost button.","10"},
		{"Using Boost makes the game run faster.","10"},
		{"You can use Boost as much as you like up until the last area you have reached.","10"},
		{"Starting with the last area you have reached, using Boost costs Boost Time.","10"},
		{"Your Boost Time recharges over time.","10"},
		
		{"Your heroes will continue fighting monsters even while you are not playing.","11"},
		{"You will still receive the gold from the monsters they defeat.","11"},
		
		{"You can now use the prestige system.","12"},
		{"When you prestige you go back 25 areas, but you gain rewards according to how many areas you have completed","12"},
		{"If you are having a hard time getting through a certain area, try prestiging.","12"},
		{"However, you can only prestige once every 12 hours, so be careful" ,"12"},
		
		{"Area Skip functionality has been unlocked.","13"},
		{"Area Skip is an option that allows the heroes to clear through areas depending on the amount of time the app is left alone without being open.","13"},
		{"However, be aware that you will not be able to use Area Skip to clear areas where you cannot defeat the boss at your current level.","13"}
	};


	/// <summary>
	/// Opens tutorial num. Ids 1, 2, 11-16, 19 and 20 switch the step to TYUTOREAL and freeze the
	/// game with Time.timeScale = 0 after the first page is drawn. Id 18 hides the dungeon
	/// controller and leaves time running. Any other id keeps the current step and time scale.
	/// Every branch saves tmpStep first so closing can restore it.
	/// </summary>
	public void CallShowText(int num){
		this.gameObject.SetActive (true);
		GlobalParam.windowOpenFlg [0] = true;

		// Set before the open check, so it changes even when a tutorial is already showing.
		titletText.text = TyutorealTitleJP [num];
		

		if (tyutorealFlg == false) {
			clickActive = false;
			tyutorealFlg = true;

			nowID = num;

			switch (nowID) {
			
			case 1:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();


				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 2:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 11:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 12:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 13:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 14:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 15:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 16:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 18:
				tmpStep = GlobalParam.nowStep;
				setting.homeControoler.dungeonControoler.gameObject.SetActive(false);
				this.InstanceText ();
				break;
			case 19:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;

				Time.timeScale = 0;
				break;
			case 20:
				tmpStep =  GlobalParam.nowStep;
				this.InstanceText ();
				GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
				
				Time.timeScale = 0;
				break;

			default:
				tmpStep = GlobalParam.nowStep;
				this.InstanceText ();
				break;
			}
		}
	}



	public void CloseTyutorealList () {
		soundController.SoundPlay (0);
		tyutorealFlg = false;

		// Marks this id as seen with a key built from the id, e.g. id 5 writes
		// TrainingTyutorealFlg5 = 1.
		PlayerPrefs.SetInt("TrainingTyutorealFlg" + nowID, 1);
		switch (nowID) {
		
		case 0:
			Invoke("Off",1f);

			break;
		case 1:
			// Time resumes first, and tutorial 2 is chained two seconds later, after Off has
			// cleared the window flag at one second, so CallShowText(2) starts with the window
			// free.
			Time.timeScale = 1;
			Invoke("CallTyutoreal2",2f);

			Invoke("Off",1f);

			break;
		case 2:
			Time.timeScale = 1;
			Invoke("Off",1f);

			break;
		case 3:
			// The game-over window is shown right after the tutorial explaining game over is
			// dismissed.
			this.Off ();
			setting.gameControoler.ShowGameOverWindow ();
			Invoke("Off",1f);
			break;
		case 4:
			Invoke("Off",1f);
			break;
		case 5:
			Invoke("Off",1f);
			break;
		case 6:

			// Ids 6, 7, 9 and 10 clear the window flag at once because another home window opens
			// immediately in its place.
			this.Off();

			setting.homeControoler.OpenGetSkillWindow ();

			break;
		case 7:
			this.Off();
			setting.homeControoler.OpenKyoukaWindow (0);
			break;
		case 8:
			Time.timeScale = 1;
			// The stage-clear object is activated only once the stage-clear explanation is closed
			// and time resumes.
			setting.gameControoler.gameClearObj.SetActive(true);
			Invoke("Off",1f);
                break;
		case 9:
			this.Off();
			setting.homeControoler.OpenUnitChangeWindow();
			break;
		case 10:
			this.Off();
			setting.homeControoler.OpenWeaponLevelWindow(false);
			break;
		case 11:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;

		case 12:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;

		case 13:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;
		case 14:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;

		case 15:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;

		case 16:
			Time.timeScale = 1;

			// After the charge-attack tutorial, time resumes and a charge attack is started 0.05 s
			// later through the action controller.
			Invoke ("StartChageAttack", 0.05f);
			Invoke("Off",1f);
			break;
		case 17:
			Invoke("Off",1f);
			break;
		case 18:
			setting.homeControoler.OpenRankerindow();
			Invoke("Off",1f);
			break;
		case 19:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;
		case 20:
			Time.timeScale = 1;
			Invoke("Off",1f);
			break;
		}
		// Runs after every case, so the step is restored even for ids that never switched it;
		// textWindow is hidden here while windowOpenFlg[0] may stay set until the delayed Off
		// runs.
		GlobalParam.nowStep = tmpStep;
		textWindow.SetActive (false);
	}


	void StartChageAttack(){
		setting.actionControoler.ChageButtonStart ();
	}

	void CloseTyutoreal3(){
		Time.timeScale =1;
	}

	/// <summary>
	/// Scheduled with Invoke by name in most close branches; clearing the flag lets other windows
	/// treat the screen as free again.
	/// </summary>
	void Off(){
		GlobalParam.windowOpenFlg [0] = false;
	}



	void ClickActiveFlgOn () {
		clickActive = true;
	}

	/// <summary>
	/// Shows the window and scans the table top-down for the first row whose id column equals
	/// nowID, which is that tutorial's first page; e.g. nowID 2 finds row 6. With no matching row
	/// the window opens with the label unchanged.
	/// </summary>
	void InstanceText(){
		textWindow.SetActive (true);


		for (int i = 0; i < TyutorealTextJP.GetLength(0); i++) {
			if (int.Parse (TyutorealTextJP [i, 1]) == nowID) {
				clickActive = false;
				// clickActive goes false and is set true again 0.2 s later through
				// ClickActiveFlgOn.
				base.Invoke("ClickActiveFlgOn",0.2f);
				ShowText (i);
				break;
			}
		}
			
	}

	/// <summary>
	/// Draws page num and updates the buttons. If num runs past the table or lands on a row with
	/// another id, the tutorial is closed instead.
	/// </summary>
	void ShowText(int num){
		nowTextNum = num;
		if (num < TyutorealTextJP.GetLength (0)) {
			if (int.Parse (TyutorealTextJP [num, 1]) != nowID) {
				CloseTyutorealList ();
			} else {
				// Japanese is used when langage is 0 or the English table has no row at this
				// index; otherwise the English row with the same index is shown.
				if (GlobalParam.langage == 0 || num >= TyutorealTextEN.GetLength (0)) {
					TextLabel.text = TyutorealTextJP [num, 0];
				} else {
					TextLabel.text = TyutorealTextEN [num, 0];
				}
			}
		}else{
			CloseTyutorealList ();
		}

		// Next is offered only if the following row has the same id. For id 0 (rows 0-2): row 0
		// gives Next with Back hidden, row 1 gives Next and Back, row 2 sees row 3 with id 1 and
		// shows Close. On that last page Back is left as it was on the previous page.
		if (num < TyutorealTextJP.GetLength (0) -1 ){
			if( int.Parse(TyutorealTextJP [num+1,1]) == nowID){
				nextButton.SetActive (true);
				closeButton.SetActive (false);
				// Row 0 has no previous row, so Back is hidden there without indexing num - 1.
				if (num < 1) {
					BackButtonObj.SetActive (false);
				} else {
					if (int.Parse (TyutorealTextJP [num - 1, 1]) == nowID) {
						BackButtonObj.SetActive (true);
					} else {
						BackButtonObj.SetActive (false);
					}
				}
			}else{
				nextButton.SetActive (false);
				closeButton.SetActive (true);
			}
		}else{
			nextButton.SetActive (false);
			closeButton.SetActive (true);
		}
		
	}

	/// <summary>
	/// Steps forward one row; ShowText decides whether that row is still in this tutorial.
	/// </summary>
	public void NextButton () {
		this.ShowText (nowTextNum + 1);
		soundController.SoundPlay (0);	}


	/// <summary>
	/// Steps back one row; it stays inside the tutorial only because ShowText hides Back on a
	/// tutorial's first page.
	/// </summary>
	public void BackButton () {
		this.ShowText (nowTextNum - 1);
		soundController.SoundPlay (0);	
	}

	public void OKButton () {
		this.CloseTyutorealList ();
	}


	public void TyutorealTextFinish(){
	}


	/// <summary>
	/// A parameterless wrapper so that tutorial 2 can be scheduled with Invoke by method name.
	/// </summary>
	void CallTyutoreal2(){
		CallShowText(2);
	}


	void CallTyutoreal15(){
		CallShowText(15);
	}
}
