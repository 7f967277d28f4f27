/*
 * Runs a 2D side-scrolling player character that moves right on its own. Each frame, Update ramps
 * up its speed and calls Attack while input is allowed, and it holds the player still while hit,
 * charging, blocked by a Box or locked by a skill. Jump, Attack, DoSkill and HitDamage are the
 * public entry points. Their follow-up steps (hitbox toggles, animation ends, flag resets, respawn
 * stages) run on string-named Invoke timers, so which timers are pending or cancelled is part of
 * the state. HP, buffs and game step live in GlobalParam; every HP change rewrites both the
 * world-space bar and the UI bar and text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {
	/// <summary>
	/// Counts jumps since the last Block collision, which resets it to 0; Jump refuses once it
	/// reaches jumpMaxCount unless jumpOKFlg is set.
	/// </summary>
	private int jumpCount;
	private float inputX;
	public Animator animator;
	public Rigidbody2D body2d;
	public bool hitDamageFlg;
	/// <summary>
	/// Found by the "Setting" tag in Awake. Nearly every method reaches pools, sounds, UI and other
	/// controllers through it, so Awake must run before any of them.
	/// </summary>
	private SettingManerger setting;
	public CameraControoler cameraControoler;
	public PolygonCollider2D[] attackCollider;
	public Transform _transForm;
	[SerializeField]
	private Text label;
	/// <summary>
	/// Acceleration ramp used by Update; it keeps growing, but only its value up to 1 matters
	/// because Update caps it with Mathf.Min.
	/// </summary>
	private float addSpeeed;
	/// <summary>
	/// Time spent staggered; Update adds to it while hitDamageFlg is set, and recovery and
	/// HitDamage reset it.
	/// </summary>
	public float addRecoverTime;
	public GameObject weapon;
	/// <summary>
	/// Weapon poses read at indices 1 to 4 by StartAttackAnimation and AttackEndAnimation, each
	/// paired with the same index in weaponRotate.
	/// </summary>
	public Vector2[] weaponPos;
	public Vector3[] weaponRotate;
	public Transform hpBar;
	public Slider hpBarSlider;
	public Transform HPBarPoint;
	public IsGroundCheker isGroundCheker;
	public SpriteRenderer weponSprite;
	private GameObject resouceThrowWeapon;
	/// <summary>
	/// Projectile prefab loaded in Awake from Resources only for weapon kind 1; Attack instantiates
	/// a copy per throw.
	/// </summary>
	private GameObject throwWeapon;
	public GameObject chageEff;
	/// <summary>
	/// Makes sure the idle clip is played only once after GAMECLEAR, rather than restarting every
	/// frame.
	/// </summary>
	private bool cloearAnimationflg;
	public float nowSpeed;
	public bool NowChageFlg;

	// ムーブ用
	private float speed = 1.0f;
	private float jumpForce = 2.5f;
	private int jumpMaxCount;

	// アタック用
	private float recoverTime = 0.2f;
	/// <summary>
	/// Delay from swing start to hitbox opening, and colliderOffTime is how long the hitbox stays
	/// open.
	/// </summary>
	private float colliderTime = 0.08f;
	private float colliderOffTime = 0.1f;
	/// <summary>
	/// True while an attack is cooling down; OnAttackFlg clears it GlobalParam.attackSpeed seconds
	/// after the swing.
	/// </summary>
	private bool attackEnableFlg;
	public bool foolDownFlg;
	/// <summary>
	/// Open only between StartRestart and EndRestart (0.25 s); lets Jump bypass every other
	/// condition and leave kinematic mode after a respawn.
	/// </summary>
	private bool jumpOKFlg;
	public bool deadFlg;
	private bool CheckGrandEnabeFle;
	/// <summary>
	/// Set by OnTriggerStay2D and cleared at the end of every Update, so Update sees it only when
	/// contact was reported since the previous frame.
	/// </summary>
	private bool movePlatFormFlg;
	private GameObject movePlatformObj;
	public bool stopFlg;
	public bool skillDoFlg;
	public GameObject[] skillObj;
	public bool skillMoveFlg;
	/// <summary>
	/// Stored by DoSkill so the delayed CallInstanceSkillObj methods, which take no arguments, can
	/// reach the skill rows.
	/// </summary>
	private int[,] skillData;
	public GameObject powerUPEff;
	/// <summary>
	/// Raised during skills and after hits; lowered by OffSkillFlg, CancelSkillDo and LayerReset.
	/// </summary>
	public bool NoDamageFlg;
	public GameObject atkUpEff;
	public GameObject CTRechageEff;
	/// <summary>
	/// Set by a hit without knockback; Update then leaves velocity alone and Jump refuses until
	/// PlayIdolAnimation clears it.
	/// </summary>
	public bool dontMoveFlg;
	/// <summary>
	/// Switches a swing to colliders 2 or 3 and sound 80; cleared 0.1 s after the hitbox opens or
	/// the projectile is thrown.
	/// </summary>
	public bool chageAttackFlg;


	private void Awake(){
		animator = GetComponent<Animator>();
		body2d = GetComponent<Rigidbody2D>();
		setting = GameObject.FindGameObjectWithTag("Setting").GetComponent<SettingManerger>();
		_transForm = transform;
		// The pooled HP bar must exist before GetPlayerParam runs, because that method writes
		// hpBarSlider. It is reparented to the damage canvas and snapped to HPBarPoint each frame.
		hpBar = setting.Pool.InstangeObj3(HPBarPoint.transform.localPosition, _transForm.rotation).transform;
		hpBar.parent = setting.damageCanvas.transform;
		hpBarSlider = hpBar.gameObject.GetComponent<Slider>();
		// On a continue, the current HP is kept; otherwise stats are reloaded and HP refilled to
		// max.
		if(GlobalParam.contenueFlg){
			GetPlayerParam(false);	
		}else{
			GetState.GetPlayerStatsu();
			GetPlayerParam(true);			
		}
		// A WeaponItemID of -1 skips all weapon setup. Column 8 of the item row picks the path: 1
		// loads a thrown weapon, any other value uses the held sprite.
		if(GlobalParam.WeaponItemID != -1){
			int kind = ItemData.ItemDatas[GlobalParam.WeaponItemID,8];
			if(kind != 1){
				weponSprite = weapon.GetComponentInChildren<SpriteRenderer>();
				weponSprite.sprite = setting.MaterialAtlas.sprite[GlobalParam.WeaponItemID];
				// Each of the four melee hitboxes is scaled once here; for example, attackRage 1.5
				// makes each 1.5 times larger in every axis.
				attackCollider[0].transform.localScale *=GlobalParam.attackRage;
				attackCollider[1].transform.localScale *=GlobalParam.attackRage;
				attackCollider[2].transform.localScale *=GlobalParam.attackRage;
				attackCollider[3].transform.localScale *=GlobalParam.attackRage;
			}else{
				weapon.GetComponentInChildren<SpriteRenderer>().sprite = null;
				throwWeapon = Resources.Load("Player/ThrowWepon/Weapon_" + GlobalParam.WeaponItemID) as GameObject;
				resouceThrowWeapon = throwWeapon;
			}
		}
	}

	public void GetPlayerParam(bool HPRecoverFlg){
		// Attack, defence and max HP come from the level factor plus the "DemonPower3" pref via
		// GetState.
		int level_Base = GetState.GetLevelKeisuu(PlayerPrefs.GetInt("PlayerLevel"));
		GlobalParam.playerATK = GetState.GetATK(level_Base,PlayerPrefs.GetInt("DemonPower3"));
		GlobalParam.playerDEF = GetState.GetDEF(level_Base,PlayerPrefs.GetInt("DemonPower3"));
		GlobalParam.playerMaxHP = GetState.GetHP(level_Base,PlayerPrefs.GetInt("DemonPower3"));
		// Unit columns 10 and 8 hold hundredths, so 150 gives 1.5; column 9 is a plain jump count.
		speed = PlayerData.UnitDatas[GlobalParam.unitID,10] / 100f;
		jumpForce = PlayerData.UnitDatas[GlobalParam.unitID,8] / 100f;
		jumpMaxCount = PlayerData.UnitDatas[GlobalParam.unitID,9];
		if(HPRecoverFlg){
			GlobalParam.playerHP = GlobalParam.playerMaxHP;
		}
		// maxValue is set before value because a Slider clamps value to its range; setting them
		// the other way round could cut HP to the old maximum.
		hpBarSlider.maxValue = GlobalParam.playerMaxHP;
		hpBarSlider.value = GlobalParam.playerHP;
		setting.battleViwe.UIhpBarSlider.maxValue = GlobalParam.playerMaxHP;
		setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
		setting.battleViwe.UIHPText.text = GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP;
		hpBar.position = HPBarPoint.position;
	}

	void Update () {
		// After GAMECLEAR, input is ignored and x velocity is zeroed every frame, while y is kept
		// so gravity still applies.
		if(GlobalParam.nowStep==GlobalParam.STEP.GAMECLEAR){
			if(!cloearAnimationflg){
				hitDamageFlg = false;
				animator.Play("Vampire_Idle 0");
				cloearAnimationflg = true;
			}
			body2d.velocity = new Vector2(0, body2d.velocity.y);
		}else{
			// フラグが立ってなければ入力をうけつける
			if(!foolDownFlg){
				if(!hitDamageFlg){
					if(!NowChageFlg){
						// Input runs with no skill active, with a skill used in the air, or during
						// a movement skill, and never while a Box has set stopFlg. Attack is
						// called every such frame, and its own cooldown flag limits the rate.
						if ((!skillDoFlg || (skillDoFlg && !IsGrounded()) || skillMoveFlg) && !stopFlg){
							animator.SetInteger("AnimState", 1);

							Attack();
							if(!dontMoveFlg){
								// From 0 the ramp gives 0.5 then 1.125, so the first frame moves
								// at half speed and the second at full. With speed 1.2 and
								// abirty[9] = 10, full speed is 1.3.
								addSpeeed += (addSpeeed*0.25f) + 0.5f;
								nowSpeed = Mathf.Min(addSpeeed,1.0f ) * (speed + GlobalParam.abirty[9] / 100f);
								body2d.velocity = new Vector2(nowSpeed,body2d.velocity.y);
							}
						}else if(!skillMoveFlg){
							addSpeeed = 0.0f;
							nowSpeed = 0.0f;
							if(movePlatFormFlg){
								// Copies the platform's x velocity so a player standing still
								// rides along with it.
								nowSpeed = movePlatformObj.GetComponent<Rigidbody2D>().velocity.x;
							}
							body2d.velocity = new Vector2(nowSpeed,body2d.velocity.y);

						}
					}
				}else {
					if(!deadFlg){
						addRecoverTime += Time.deltaTime;
						// Stagger ends once recoverTime (0.2 s) has passed and the player is
						// grounded. In the air it ends only after more than 2 s in total, so a
						// long fall cannot lock control.
						if(addRecoverTime > recoverTime){
							if(isGroundCheker.IsGround()){
								addRecoverTime = 0;
								hitDamageFlg = false;
								animator.Play("Vampire_Idle");
							}else{
								if(addRecoverTime > 2.0f){
									addRecoverTime = 0;
									hitDamageFlg = false;
									animator.Play("Vampire_Idle");
								}
							}
						}
					}
				}
			}
			hpBar.position = HPBarPoint.position;
			// Falling below y = -1.2 starts the fall-and-respawn sequence; FoolDown itself guards
			// against repeats.
			if(_transForm.position.y < -1.2f){
				FoolDown();
			}
			isGroundCheker.IsGround();
			movePlatFormFlg = false;
		}
	}

	public void Jump(){
		// Allowed only in GAME or GAMESTANDBY, either through the normal free-and-under-jump-limit
		// check or through the respawn override jumpOKFlg.
		if((GlobalParam.nowStep == GlobalParam.STEP.GAME ||GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY) && 
			( (!skillMoveFlg && !dontMoveFlg &&  !NowChageFlg &&  !hitDamageFlg && !skillDoFlg && !foolDownFlg && jumpCount < jumpMaxCount) || jumpOKFlg) ){
			setting.soundController.SoundPlay(19);
		
			// Only jumps after the first restart the jump clip from its beginning.
			if(jumpCount >= 1){
				animator.PlayInFixedTime("2DJumpAnimation",-1);
			}
			jumpCount++;
			// The respawn jump also ends the kinematic hold set by Restart and uses a fixed x of 1
			// instead of the current x velocity.
			if(jumpOKFlg){
				jumpOKFlg = false;
				body2d.isKinematic = false;
				body2d.velocity = new Vector2(1,jumpForce);
			}else {
				body2d.velocity = new Vector2(body2d.velocity.x,jumpForce);
			}

		}
	}

	void OffCheckGrandEnabeFle(){
		CheckGrandEnabeFle = false;
	}

	//-----アタック操作-----//
	public void Attack(){

		if(GlobalParam.nowStep == GlobalParam.STEP.GAME ||GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY){
			// Refused while cooling down, staggered, in any skill, falling, or without a weapon.
			if(!attackEnableFlg  && !hitDamageFlg 
				&& !skillMoveFlg && !skillDoFlg && !foolDownFlg
				&& GlobalParam.WeaponItemID != -1){
				animator.SetBool("AttackAnticipation",true);
				// Item column 8 chooses the attack: the default melee uses the hitbox pair 0/2,
				// kind 1 throws a projectile, and kind 3 uses the pair 1/3.
				switch(ItemData.ItemDatas[GlobalParam.WeaponItemID,8]){
				default:
					weapon.SetActive(true);
					StartAttackAnimation();
					// Closes any hitbox left open by an earlier swing before the new one is
					// scheduled.
					OffCollider0();
			
					Invoke("OnAttackColloder0",colliderTime);
					if(chageAttackFlg){
						setting.soundController.SoundPlay(80);
					}else{
						setting.soundController.SoundPlay(12);
					}
					break;
				case 1:
					StartAttackAnimation();

					GameObject _throwWeapon;
					// The projectile gets the shared setting, the charge flag, and jumpFlg when
					// thrown in the air.
					_throwWeapon = Instantiate(throwWeapon,gameObject.transform.position, throwWeapon.transform.rotation);
					ThrowWeapon _throwWeaponScript = _throwWeapon.GetComponent<ThrowWeapon>();

					_throwWeaponScript.setting = setting;
					_throwWeaponScript.chageAttackFlg = chageAttackFlg;

					if(!setting.playerScript.isGroundCheker.IsGround()){
						_throwWeaponScript.jumpFlg = true;
					}
					// Cancelling first keeps a single pending reset, so the charge flag clears 0.1
					// s after the latest throw.
					CancelInvoke("OffChageFlg");
					Invoke("OffChageFlg",0.1f);

					// A throw opens no hitbox, so the end pose is scheduled directly after
					// colliderTime.
					Invoke("AttackEndAnimation",colliderTime);
					if(chageAttackFlg){
						setting.soundController.SoundPlay(80);
					}else{
						setting.soundController.SoundPlay(81);
					}
					break;
				case 3:
					weapon.SetActive(true);
					StartAttackAnimation();
		
					OffCollider0();
					Invoke("OnAttackColloder1",colliderTime);
					if(chageAttackFlg){
						setting.soundController.SoundPlay(80);
					}else{
						setting.soundController.SoundPlay(12);
					}
					break;
				}


				attackEnableFlg = true;
				// Cancelling before re-invoking leaves one cooldown timer. Together with the
				// attackEnableFlg check this gives at most one swing per attackSpeed seconds.
				CancelInvoke("OnAttackFlg");
				Invoke("OnAttackFlg",GlobalParam.attackSpeed);
			}
		}
	}

	public void StartAttackAnimation(){
		// Moves the weapon to its wind-up pose, index 3 for kind 3 and 1 for melee, with sorting
		// order 11 or 9. Start clips play only during a skill; normal swings rely on the
		// AttackAnticipation bool.
		if(GlobalParam.WeaponItemID != -1){
			if(ItemData.ItemDatas[GlobalParam.WeaponItemID,8] == 3){
				weponSprite.sortingOrder = 11;
				weapon.transform.localPosition = weaponPos[3];
				weapon.transform.localRotation = Quaternion.Euler(weaponRotate[3]);
				if(skillDoFlg){
					animator.PlayInFixedTime("Attack_Start2",-1);
				}
			}else if(ItemData.ItemDatas[GlobalParam.WeaponItemID,8] == 1){
				if(skillDoFlg){
					animator.PlayInFixedTime("Attack_Start",-1);
				}
			}else {
				weponSprite.sortingOrder = 9;
				weapon.transform.localPosition = weaponPos[1];
				weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
				if(skillDoFlg){
					animator.PlayInFixedTime("Attack_Start",-1);
				}
			}
		}
	}

	private void OnAttackColloder0(){
		// Skipped if a hit landed between scheduling and firing. Otherwise, for a swing at time t,
		// the hitbox is open from t+0.08 to t+0.18 s.
		if(!hitDamageFlg){
			AttackEndAnimation();
			CancelInvoke("OffCollider0");
			Invoke("OffCollider0",colliderOffTime);

			if(chageAttackFlg){
				attackCollider[2].gameObject.SetActive(true);
				Invoke("OffChageFlg",0.1f);
			}else{
				attackCollider[0].gameObject.SetActive(true);
			}
		}
	}

	private void OnAttackColloder1(){
		if(!hitDamageFlg){
			AttackEndAnimation();
			CancelInvoke("OffCollider1");
			Invoke("OffCollider1",colliderOffTime);

			if(chageAttackFlg){
				Invoke("OffChageFlg",0.1f);
				attackCollider[3].gameObject.SetActive(true);

			}else{
				attackCollider[1].gameObject.SetActive(true);
			}
		}
	}

	void OffChageFlg(){
		chageAttackFlg = false;
	}

	void AttackEndAnimation(){
		// Sets the end pose and clears AttackAnticipation. A charged or skill swing also plays an
		// end clip and goes back to running 0.3 s later through OffFlip.
		if(GlobalParam.WeaponItemID != -1){
			if(ItemData.ItemDatas[GlobalParam.WeaponItemID,8] == 3){
				weapon.transform.localPosition = weaponPos[4];
				weapon.transform.localRotation = Quaternion.Euler(weaponRotate[4]);
				animator.SetBool("AttackAnticipation",false);
				if(chageAttackFlg || skillDoFlg){
					animator.PlayInFixedTime("Attack_End2",-1);
					Invoke("OffFlip",0.3f);
				}
			}else if(ItemData.ItemDatas[GlobalParam.WeaponItemID,8] == 1){
				animator.SetBool("AttackAnticipation",false);
				if(chageAttackFlg || skillDoFlg){
					animator.PlayInFixedTime("Attack_End",-1);
					Invoke("OffFlip",0.3f);
				}
			}else {
				weponSprite.sortingOrder=11;
				weapon.transform.localPosition = weaponPos[2];
				weapon.transform.localRotation = Quaternion.Euler(weaponRotate[2]);
				animator.SetBool("AttackAnticipation",false);
				if(chageAttackFlg || skillDoFlg){
					animator.PlayInFixedTime("Attack_End",-1);
					Invoke("OffFlip",0.3f);
				}
			}
			// While a Box blocks the player, the idle clip is scheduled 0.1 s later.
			if(stopFlg){
				CancelInvoke("StartIdolAnimation");
				Invoke("StartIdolAnimation",0.1f);
			}
		}
	}

	void StartIdolAnimation(){
		animator.PlayInFixedTime("Vampire_Idle",-1);
	}

	//-----アタックフラグオフ-----//
	public void OnAttackFlg(){
		weapon.SetActive(false);
		attackEnableFlg = false;
	}

	void OffFlip(){
		// Keeps the dodge or dash animation running while a movement skill is active.
		if(!skillMoveFlg){
			animator.PlayInFixedTime("Vampire_Run",-1);
		}
	}

	void OffCollider0(){
		attackCollider[0].gameObject.SetActive(false);
		attackCollider[2].gameObject.SetActive(false);
	}

	void OffCollider1(){
		attackCollider[1].gameObject.SetActive(false);
		attackCollider[3].gameObject.SetActive(false);
	}

	//-----接地判定-----//
	public bool IsGrounded(){
		return isGroundCheker.IsGround();
	}
	
	public void FoolDown(){
		// Runs once per fall and only in GAME. It freezes horizontal motion and the camera, moves
		// to layer 22, and starts Restart after 0.6 s.
		if (GlobalParam.nowStep == GlobalParam.STEP.GAME && !foolDownFlg){
			animator.SetTrigger("JumpStart");
			animator.SetBool("Grounded", false);
			foolDownFlg = true;
			addSpeeed = 0;
			body2d.velocity = new Vector2(0,body2d.velocity.y);
			Invoke("Restart",0.6f);
			cameraControoler.DontMoveFlg = true;

			gameObject.layer = 22;
		}
	}

	void Restart(){
		if (GlobalParam.nowStep == GlobalParam.STEP.GAME){
			body2d.velocity = new Vector2(0,0);
			cameraControoler.DoCameraTween();
			// playerPastTimePos is the last ground contact at y >= 0, recorded in
			// OnCollisionEnter2D. Turning off the collider and switching to kinematic holds the
			// half-transparent player there.
			_transForm.position = new Vector3(setting.gameControoler.playerPastTimePos.x , setting.gameControoler.playerPastTimePos.y);
			setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.7f);
			Invoke("StartRestart",1.0f);
			cameraControoler.pointMoveFlg = true;
			animator.PlayInFixedTime("Vampire_Idle",-1);
			animator.SetInteger("AnimState",0);
			GetComponent<CapsuleCollider2D>().enabled = false;
			body2d.isKinematic = true;
		}
	}

	/// <summary>
	/// Second stage, 1 s after Restart. It releases the camera, re-enables the collider and opens
	/// the 0.25 s jump window. The whole sequence from the fall to EndRestart takes 1.85 s.
	/// </summary>
	void StartRestart(){
		if (GlobalParam.nowStep == GlobalParam.STEP.GAME){
			cameraControoler.DontMoveFlg = false;
			cameraControoler.pointMoveFlg = false;
			foolDownFlg = false;
			stopFlg = false;
			animator.SetInteger("AnimState",1);
			GetComponent<CapsuleCollider2D>().enabled = true;
			Invoke("EndRestart",0.25f);
			jumpOKFlg = true;
			setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}
	}

	/// <summary>
	/// Runs without a step check: it restores physics, layer 8 and full opacity through LayerReset,
	/// and closes the jump window.
	/// </summary>
	void EndRestart(){
		stopFlg = false;
		body2d.isKinematic = false;
		LayerReset();
		jumpOKFlg = false;
	}

	public void Dead(){
		animator.SetInteger("AnimState",2);
		animator.PlayInFixedTime("Vampire_Death",-1);
		// foolDownFlg blocks all input in Update, and deadFlg stops stagger recovery and
		// SlipDamage.
		foolDownFlg = true;
		addSpeeed = 0;
		GlobalParam.nextStep = GlobalParam.STEP.GAMEOVER;
		cameraControoler.DontMoveFlg = true;
		gameObject.layer = 22;
		deadFlg = true;
	}

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Goal")){
			// The goal counts only during GAME; it requests GAMECLEAR and hands the floor object
			// to the game controller.
			if (GlobalParam.nowStep == GlobalParam.STEP.GAME){
				GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
				setting.playerScript.animator.SetInteger("AnimState",0);
				animator.PlayInFixedTime("Vampire_Idle",-1);
				setting.gameControoler.goalFloor = other.gameObject;
			}
		}else if(other.gameObject.CompareTag("Damage")){
			if(!hitDamageFlg){
				setting.soundController.SoundPlay(15);
				body2d.velocity = new Vector2(-1.75f, 1.75f);
				// An enemyATK of -1 means fixed damage of 10% of max HP, with knockback.
				HitDamage(-1,true);
			}
		}else if(other.gameObject.tag =="Box"){
			stopFlg = true;
			animator.SetInteger("AnimState",0);
		}else  if(other.gameObject.CompareTag("FoolDown")){
			setting.soundController.SoundPlay(15);
			body2d.velocity = new Vector2(-1.5f, 4.5f);
			HitDamage(-1,true);
			GetComponent<Collider2D>().enabled = false;
			Invoke("ColliderCameBack",0.3f);
		}
	}

	private void ColliderCameBack(){
		stopFlg = false;
		GetComponent<Collider2D>().enabled = true;
	}

	private void OnTriggerExit2D(Collider2D other){
		// Ignored during a fall so the respawn stages keep control of stopFlg.
		if(other.gameObject.tag =="Box"  && !foolDownFlg){
			stopFlg = false;
			animator.SetInteger("AnimState",1);
		}
	}

	private void OnTriggerStay2D(Collider2D other){
		// Deals damage again while the player stays inside a hazard, as soon as the previous
		// stagger has cleared.
		if(other.gameObject.CompareTag("Damage")){
			if(!hitDamageFlg){
				setting.soundController.SoundPlay(15);
				body2d.velocity = new Vector2(-2, 1.75f);
				HitDamage(-1,true);
			}
		}else if(other.gameObject.CompareTag("MovePlatForm")){
			movePlatFormFlg = true;
			movePlatformObj = other.gameObject;
		}
	}

	private void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.CompareTag("Block")){
			animator.SetBool("Grounded", true);
			jumpCount = 0;
			// Only contacts at y >= 0 update the respawn point, so a spot below the level never
			// becomes one.
			if(_transForm.position.y >= 0.0f){
				setting.gameControoler.playerPastTimePos = _transForm.position;
			}
		}else if(other.gameObject.CompareTag("Damage") && !hitDamageFlg){
			setting.soundController.SoundPlay(15);
			body2d.velocity = new Vector2(-2, 1.75f);
			HitDamage(-1,true);
		}
	}

	private void OnCollisionExit2D(Collision2D other){
		if(other.gameObject.CompareTag("Block")){
			animator.SetBool("Grounded", false);
		}
	}

	// スキルを発動する
	public bool DoSkill(int[,] _skillData,int buttonID){
		// Returns true only when the skill starts. skillData is stored even when the skill is
		// refused.
		bool resultFlg = false;
		skillData = _skillData;
		if(!skillDoFlg && !hitDamageFlg && !foolDownFlg){
			skillDoFlg = true;
			resultFlg = true;
			GameObject _skillObj = null;
			weapon.SetActive(false);
			CancelAttackAnimation();
			attackEnableFlg = false;
			NoDamageFlg = true;

			// Row buttonID of skillData holds the skill id in column 0, whose SkillDatas column 0
			// gives the type. Column 2 is an amount, column 5 a duration and column 8 a spawn
			// delay, both in hundredths; for example, column 5 = 250 lasts 2.5 s.
			switch(PlayerData.SkillDatas[skillData[buttonID,0],0]){
			case 0:
				animator.PlayInFixedTime("Vampire_Dodge",-1);
				// Dash: a flat speed of 3 replaces the unit speed until OffSkillFlg sets it to 1.
				speed = 3;
				skillMoveFlg = true;
				body2d.velocity = new Vector2(speed,body2d.velocity.y);

				Invoke("OffSkillFlg",skillData[buttonID,5] / 100f);

				setting.soundController.SoundPlay(54);
				break;

			case 1:
				// The skill object is parented to the player so it moves with the dash; blur and
				// skill end share the column-5 duration.
				_skillObj = InstanceSkillObj(skillData,buttonID);
				_skillObj.transform.parent = _transForm;
				speed = 2;
				skillMoveFlg = true;
				body2d.velocity = new Vector2(speed,body2d.velocity.y);
				
				animator.SetFloat("Speed",2.0f);
				GetComponent<_2dxFX_Blur>().enabled = true;
				Invoke("OffBlur",skillData[buttonID,5] / 100f);
				Invoke("OffSkillFlg",skillData[buttonID,5] / 100f);

				break;

			case 2:
				// The method name is built from buttonID, so buttonID must be 0 to 3 to match one
				// of the four CallInstanceSkillObj methods.
				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				if(GlobalParam.WeaponItemID != -1){
					weapon.SetActive(true);
				}
				StartAttackAnimation();
				Invoke("OffFlip",0.5f);
				Invoke("OffSkillFlg",0.5f);
				Invoke("AttackEndAnimation",0.25f);
				Invoke("OnAttackFlg",0.5f);
				break;

			case 3:
				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				animator.PlayInFixedTime("MagicAnimation",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.85f);
				Invoke("OffSkillFlg",0.85f);
				break;


			case 4:
				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				animator.PlayInFixedTime("MagicAnimation",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.85f);
				Invoke("OffSkillFlg",0.85f);
				break;

			case 5:
				animator.PlayInFixedTime("MagicAnimation",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.85f);
				Invoke("ATKUpEff",0.3f);
				// Column 2 in hundredths, so 50 sets ATKUP to 0.5. The bonus and its aura both end
				// after the column-5 duration.
				GlobalParam.ATKUP = skillData[buttonID,2] / 100f;
				Invoke("OffATKUP",skillData[buttonID,5] / 100f);
				Invoke("OffSkillFlg",0.85f);

				GameObject _powerUpEff = Instantiate(powerUPEff,_transForm.position,_transForm.rotation);
				_powerUpEff.transform.parent = _transForm;
				Destroy(_powerUpEff,skillData[buttonID,5] / 100f);
				break;

			case 6:
				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				animator.PlayInFixedTime("MagicAnimationStart",-1);
				CancelInvoke("MagicAnimation_Loop");
				CancelInvoke("MagicAnimation_End");
				// Plays start, then loop after 0.3 s, then end at the duration; OffFlip and
				// OffSkillFlg follow 0.4 s after that.
				Invoke("MagicAnimation_Loop",0.3f);
				Invoke("MagicAnimation_End",skillData[buttonID,5] / 100f);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",skillData[buttonID,5] / 100f + 0.4f);
				Invoke("OffSkillFlg",skillData[buttonID,5] / 100f + 0.4f);
				break;

			case 7:
				animator.PlayInFixedTime("MagicAnimation",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.85f);

				GameObject _soulUpEff = Instantiate(setting.soulUpEff,_transForm.position,setting.soulUpEff.transform.rotation);
				_soulUpEff.transform.parent = _transForm;
				Destroy(_soulUpEff,skillData[buttonID,5] / 100f);
				// Same hundredths rule as ATKUP; OffSoulUP clears it after the column-5 duration.
				GlobalParam.SoulUP = skillData[buttonID,2] / 100f;
				Invoke("OffSoulUP",skillData[buttonID,5] / 100f);
				Invoke("OffSkillFlg",0.85f);
				break;
			case 8:
				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				animator.PlayInFixedTime("MagicAnimationStart",-1);
				CancelInvoke("MagicAnimation_Loop");
				CancelInvoke("MagicAnimation_End");
				Invoke("MagicAnimation_Loop",0.3f);
				Invoke("MagicAnimation_End",skillData[buttonID,5] / 100f);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",skillData[buttonID,5] / 100f + 0.4f);
				Invoke("OffSkillFlg",skillData[buttonID,5] / 100f + 0.4f);
				break;
			case 9:
				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				animator.PlayInFixedTime("MagicAnimationStart",-1);
				CancelInvoke("MagicAnimation_Loop");
				CancelInvoke("MagicAnimation_End");
				Invoke("MagicAnimation_Loop",0.1f);
				Invoke("MagicAnimation_End",0.3f);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.4f);
				Invoke("OffSkillFlg",0.4f);
				break;
			case 10:
				animator.PlayInFixedTime("MagicAnimation",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.85f);
				Invoke("OffSkillFlg",0.85f);
				int healNum = skillData[buttonID,2];
				// Heal with the ability bonus: column 2 = 100 and abirty[29] = 20 give 120. Skill
				// 33 instead heals a percentage of max HP without the bonus; max 500 and column 2
				// = 30 give 150. The result is clamped to max HP.
				healNum += (int)(healNum * GlobalParam.abirty[29] / 100f);
				if(skillData[buttonID,0] == 33){
					healNum = (int)(GlobalParam.playerMaxHP * skillData[buttonID,2] / 100f);
				}
				GlobalParam.playerHP += healNum;
				if(GlobalParam.playerHP > GlobalParam.playerMaxHP){
					GlobalParam.playerHP = GlobalParam.playerMaxHP;
				}
				ShowHealEff(healNum);
				break;
			case 11:
				animator.PlayInFixedTime("MagicAnimation",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",0.85f);

				Invoke("OffSkillFlg",0.85f);
				GameObject _skillRetyageEff = Instantiate(setting.skillRetyageEff,_transForm.position,setting.skillRetyageEff.transform.rotation);
				_skillRetyageEff.transform.parent = _transForm;
				Destroy(_skillRetyageEff,skillData[buttonID,5] / 100f);
				// Skill cooldowns are handled by the skill controller, and the effect sound and
				// visual follow 0.3 s later.
				setting.skillControoler.SkillRetarge();
				Invoke("CTRechage",0.3f);
				break;
			case 12:

				Invoke("CallInstanceSkillObj"+buttonID,skillData[buttonID,8] / 100f);
				animator.PlayInFixedTime("SPAction",-1);
				CancelInvoke("OffFlip");
				Invoke("OffFlip",skillData[buttonID,5] / 100f + 0.4f);
				Invoke("OffSkillFlg",skillData[buttonID,5] / 100f + 0.4f);
				break;
			}	
		}
		return resultFlg;
	}

	private void MagicAnimation_Loop(){
		animator.PlayInFixedTime("MagicAnimation_Loop",-1);
	}

	private void MagicAnimation_End(){
		animator.PlayInFixedTime("MagicAnimationEnd",-1);
	}

	//-----攻撃力アップ-----//
	private void ATKUpEff(){
		GameObject _atkUpEff = Instantiate(atkUpEff,_transForm.position,_transForm.rotation);
		Destroy(_atkUpEff,1.0f);
		setting.soundController.SoundPlay(29);
	}

	private void OffATKUP(){
		GlobalParam.ATKUP = 0;
		GetComponent<_2dxFX_Lightning>().enabled = false;
	}

	private void CTRechage(){
		GameObject _CTRechageEff = Instantiate(CTRechageEff,_transForm.position,_transForm.rotation);
		_CTRechageEff.transform.parent = _transForm;
		Destroy(_CTRechageEff,1.0f);
		setting.soundController.SoundPlay(29);
	}

	//-----Souｌアップ-----//
	private void OffSoulUP(){
		GlobalParam.SoulUP = 0;
	}

	void OffBlur(){
		GetComponent<_2dxFX_Blur>().enabled = false;
	}

	//-----スキル発動-----//
	void CallInstanceSkillObj0(){
		InstanceSkillObj(skillData,0);
	}
	void CallInstanceSkillObj1(){
		InstanceSkillObj(skillData,1);
	}
	void CallInstanceSkillObj2(){
		InstanceSkillObj(skillData,2);
	}
	void CallInstanceSkillObj3(){
		InstanceSkillObj(skillData,3);
	}

	public void CancelSkillDo(){
		// Pending skill timers are cancelled, then OffFlip and OffSkillFlg run at once so control
		// returns immediately. OffBlur, OffATKUP and OffSoulUP are not cancelled, so timed buffs
		// continue.
		NoDamageFlg = false;
		CancelInvoke("MagicAnimation_Loop");
		CancelInvoke("MagicAnimation_End");
		CancelInvoke("OffFlip");
		CancelInvoke("OffSkillFlg");
		OffFlip();
		OffSkillFlg();
		CancelInvoke("CallInstanceSkillObj0");
		CancelInvoke("CallInstanceSkillObj1");
		CancelInvoke("CallInstanceSkillObj2");
		CancelInvoke("CallInstanceSkillObj3");
		CancelInvoke("AttackEndAnimation");
	}

	//-----ダメージを受ける-----//
	public void HitDamage(int enemyATK,bool hitBackFlg){
		// Ignored outside GAME or once a clear is pending; combo and KO counters are hidden on
		// every hit taken.
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME && GlobalParam.nextStep !=GlobalParam.STEP.GAMECLEAR){
			setting.battleViwe.HideConboCount();
			setting.battleViwe.HideKOCount();
			GameObject damageEffObj = setting.Pool.InstangeObj6(_transForm.position,gameObject.transform.rotation);

			int enemyDamage = 0;
			if(enemyATK == -1){
				enemyDamage = (int)(GlobalParam.playerMaxHP * 0.1f);
			}else{
				enemyDamage = GetState.GetEnemyDamage(enemyATK);
			}
			addSpeeed = 0;
			addRecoverTime = 0.0f;
			NoDamageFlg = true;
			// Knockback cancels the skill and charge and starts a stagger that Update ends.
			// Without knockback, the player only freezes for recoverTime through
			// PlayIdolAnimation.
			if(hitBackFlg){


				CancelSkillDo();

				gameObject.layer = 22;
				setting.actionControoler.CanselChage();
				chageAttackFlg = false;
				hitDamageFlg = true;
			}else{
				CancelInvoke("PlayIdolAnimation");
				Invoke("PlayIdolAnimation",recoverTime);
				dontMoveFlg = true;
			}
			// The player stays on layer 22 at 70% opacity for recoverTime + 0.5 = 0.7 s after the
			// latest hit.
			CancelInvoke("LayerReset");
			Invoke("LayerReset",recoverTime + 0.5f);
			setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.7f);



			GlobalParam.playerHP -= enemyDamage;
			if(GlobalParam.playerHP <= 0   && !deadFlg){
				// With debugFlg[1] set, the death branch is skipped entirely and HP may stay at or
				// below zero.
				if(!GlobalParam.debugFlg[1]){
					GlobalParam.playerHP = 0;

					// Outside battle zones, a HealItem_0 revives with 30% of max HP scaled by
					// abirty[29]; max 400 and 10 give 132. Otherwise a HealItem_1 revives with
					// full HP. Each consumes one item from PlayerPrefs.
					if(PlayerPrefs.GetInt("HealItem_0") > 0 && !GlobalParam.battleZoneFlg){
						GlobalParam.playerHP = (int)(GlobalParam.playerMaxHP * 0.3f * (1f + GlobalParam.abirty[29] / 100f));
						PlayerPrefs.SetInt("HealItem_0",PlayerPrefs.GetInt("HealItem_0")-1);
						setting.gameControoler.healItemIcon[0].Play();
						setting.gameControoler.healItemText[0].text = "x"+PlayerPrefs.GetInt("HealItem_0");
						setting.battleViwe.UseHealItem(0);
						ShowHealEff(GlobalParam.playerHP);
					}else if(PlayerPrefs.GetInt("HealItem_1") > 0 && !GlobalParam.battleZoneFlg){
						GlobalParam.playerHP = GlobalParam.playerMaxHP;
						PlayerPrefs.SetInt("HealItem_1",PlayerPrefs.GetInt("HealItem_1")-1);
						setting.gameControoler.healItemIcon[1].Play();
						setting.gameControoler.healItemText[1].text = "x"+PlayerPrefs.GetInt("HealItem_1");
						setting.battleViwe.UseHealItem(1);
						ShowHealEff((GlobalParam.playerMaxHP));
					}else{
						Dead();
					}
				}
			}
			hpBarSlider.value = GlobalParam.playerHP;
			setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
			setting.battleViwe.UIHPText.text = GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP;
			ShowDamageText(enemyDamage);
			if(!deadFlg){
				animator.SetTrigger("Hurt");
				animator.PlayInFixedTime("Vampire_Hurt",-1);
			}else{
				// On death, pending idle and magic clips are cancelled so they cannot replace the
				// death animation.
				CancelInvoke("StartIdolAnimation");
				CancelInvoke("MagicAnimation_End");
				CancelInvoke("MagicAnimation_Loop");
			}
		}
	}

	void PlayIdolAnimation(){
		if(!deadFlg){
			animator.Play("Vampire_Idle");
			dontMoveFlg = false;
		}
	}

	void ShowHealEff(int healNum){
		// Refreshes both HP displays, then shows an effect and a number rising at 0.5 units per
		// second; both are destroyed after 2 s.
		hpBarSlider.value = GlobalParam.playerHP;
		setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
		setting.battleViwe.UIHPText.text = GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP;
		GameObject healEff = Instantiate(setting.healEff,_transForm.position,setting.healEff.transform.rotation);
		healEff.transform.parent = _transForm;
		Destroy(healEff,2.0f);
		GameObject recoverHPText = Instantiate(setting.battleViwe.recoverHPText,_transForm.position,_transForm.rotation);
		recoverHPText.GetComponent<Text>().text = healNum.ToString();
		recoverHPText.GetComponent<Rigidbody2D>().velocity = new Vector2(0 ,0.5f);
		recoverHPText.transform.parent = setting.damageCanvas.transform;
		Destroy(recoverHPText,2.0f);
	}

	// ダメージテキストを表示する
	private void ShowDamageText(int damage){
		Vector2 damagePoint = new Vector2(gameObject.transform.position.x,gameObject.transform.position.y);
		GameObject damageText = setting.Pool.InstangeObj1(damagePoint,gameObject.transform.rotation);
		damageText.GetComponent<Text>().text = damage.ToString();
		damageText.GetComponent<Rigidbody2D>().velocity = new Vector2(0 ,1.5f);
		float activityRate = 1.0f;
		// activityRate is 1, so the text scale is a fixed 0.0035 on every axis.
		damageText.transform.localScale = new Vector3(0.0035f * activityRate,0.0035f * activityRate ,0.0035f* activityRate) ;
		damageText.GetComponent<Text>().color = setting.battleViwe.damageTextColor[0];
		damageText.transform.parent = setting.damageCanvas.transform;
	}

	private void LayerReset(){
		// Undoes a hit or fall: restores layer 8 and full opacity and clears NoDamageFlg.
		gameObject.layer = 8;
		setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		NoDamageFlg = false;
	}

	private GameObject InstanceSkillObj(int[,] skillData,int skillIndex){
		
		float _x = _transForm.position.x;
		float _y = _transForm.position.y;
		// Columns 6 and 7 are offsets in hundredths, and -1 means none.
		if(skillData[skillIndex,6] != -1){
			_x += skillData[skillIndex,6] / 100f;
		}
		if(skillData[skillIndex,7] != -1){
			// Skills 18 and 23 use column 7 as an absolute height; column 7 = 120 places them at y
			// = 1.2, where others would go 1.2 above the player.
			if(skillData[skillIndex,0] == 18 || skillData[skillIndex,0] == 23){
				_y = skillData[skillIndex,7] / 100f;
			}else{
				_y += skillData[skillIndex,7] / 100f;
			}
		}
		Vector3 instancePos = new Vector3(_x,_y,_transForm.position.z);
		GameObject resouceSkillObj = Instantiate(skillObj[skillIndex],instancePos,skillObj[skillIndex].transform.rotation);
		resouceSkillObj.GetComponent<SkillObj>().skillData = skillData;
		resouceSkillObj.GetComponent<SkillObj>().skillIndex = skillIndex;
		resouceSkillObj.GetComponent<SkillObj>().setting = setting;
		// Types 4 and 6 and skill 28 are parented to the player so they follow it.
		if(PlayerData.SkillDatas[skillData[skillIndex,0],0] == 4 ||PlayerData.SkillDatas[skillData[skillIndex,0],0] == 6 || skillData[skillIndex,0] == 28){
			resouceSkillObj.transform.parent = _transForm;
		}
		return resouceSkillObj;
	}

	//-----スキル終了-----//
	private void OffSkillFlg(){
		// Speed goes back to 1 and animation speed to normal; the weapon is hidden.
		speed = 1;
		animator.SetFloat("Speed", 1.0f);
		skillMoveFlg = false;
		skillDoFlg = false;
		weapon.SetActive(false);
		NoDamageFlg = false;
	}

	IEnumerator SlipDamage ()
	{
		// Loops for as long as it runs, draining 1% of max HP every 2 s with a minimum of 1; max
		// 80 gives 0.8, truncated to 0, raised to 1.
		while(true){
			
			if (GlobalParam.nowStep == GlobalParam.STEP.GAME  && !deadFlg){
				int damage = (int)(GlobalParam.playerMaxHP * 0.01f);
				if(damage < 1){
					damage = 1;
				}

				GlobalParam.playerHP -= damage;
				if(GlobalParam.playerHP <= 0){
					GlobalParam.playerHP = 0;
					Dead();
				}
				hpBarSlider.value = GlobalParam.playerHP;
				setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
				setting.battleViwe.UIHPText.text = GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP;
			}

			yield return new WaitForSeconds (2.0f);
		}
	}

	public void CancelAttackAnimation(){
		// Stops a pending swing so a skill can interrupt it. OffCollider timers are not cancelled,
		// so an open hitbox still closes.
		CancelInvoke("OffFlip");
		CancelInvoke("OnAttackFlg");
		CancelInvoke("OnAttackColloder0");
		CancelInvoke("OnAttackColloder1");
	}





}
