/*
 * Runs one enemy of a side-scrolling brawler. Start loads its stats from the EnemyData and
 * GetState tables, scales them for bosses or by a random size, and attaches an HP bar taken from
 * setting.Pool. Update keeps the enemy idle until the player comes near. After that, each frame it
 * runs death presentation, movement, despawn checks and burn ticks. Behaviour is a state machine
 * over moveType, a row of EnemyData.MoveData: DoChangeMoveType enters a row, DoMove applies its
 * movement each frame, and CheckoMove with GetNewMoveType picks the next row by a condition and a
 * weighted roll. Player hits arrive through trigger and collision callbacks into HitDamage, which
 * ends in DoDead once HP reaches 0. Timed steps are scheduled with Invoke by method-name string,
 * so every rename must update those strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class EnemyScript : MonoBehaviour {

	/// <summary>
	/// Horizontal move speed; negative values move the enemy left, because SetEnemyData negates the
	/// table value.
	/// </summary>
	private float speed;
	/// <summary>
	/// Speed after size scaling. DoChangeMoveType resets speed to this before applying a row's
	/// multiplier.
	/// </summary>
	private float defaltSpeed;
    /// <summary>
    /// Display name picked by GetName and passed to every ShowShawtWindow call.
    /// </summary>
    private string name;
    /// <summary>
    /// True from an attack's start until OffAttackFlg or OffLongAttackFlg runs. While set, Update
    /// skips movement and HitDamage skips knockback.
    /// </summary>
    private bool attackFlg;
	/// <summary>
	/// Acceleration accumulator for walking and jumping move types in DoMove. It grows each frame,
	/// and its effect on velocity is capped at 0.9. Only FoolDown resets it.
	/// </summary>
	private float addSpeeed;
	public SettingManerger setting;
	private Animator animator;
	private Rigidbody2D body2d;
	public Transform hpBar;
	private Slider hpBarSlider;
	private Transform _transForm;
	public Transform SpornPoint;
	public Transform HPBarPoint;
	private float defaltY;
	/// <summary>
	/// Knockback scale the enemy takes, from EnemyDatas column 2 times 0.1. At 0 or below, hits
	/// move nothing and HitAttack's skill-move branch is skipped.
	/// </summary>
	private float HitBackKeisuu;
	/// <summary>
	/// Horizontal knockback given to the player, reduced by abirty[1] percent. For example, a table
	/// value of -200 with abirty[1] = 25 gives -200 + 50 = -150, which is exactly the strong-hit
	/// threshold in HitAttack.
	/// </summary>
	private int AttackBackKeisuuX;
	private int AttackBackKeisuuY;

	/// <summary>
	/// Ground probe consulted before normal movement, by OffHitDamage before hitDamageFlg is
	/// cleared, and by CheckSPAttack.
	/// </summary>
	public IsGroundCheker isGroundCheker;

	/// <summary>
	/// Prefab picked when shotBojNum is 0; enemyShotObj2 and enemyShotObj3 serve 1 and 2.
	/// </summary>
	public GameObject enemyShotObj;//遠距離攻撃用の弾丸
    public GameObject enemyShotObj2;//遠距離攻撃用の弾丸
    public GameObject enemyShotObj3;//遠距離攻撃用の弾丸
    public bool deadFlg;
	/// <summary>
	/// Set when the body starts Kinematic, marking an enemy that floats instead of falling. Hits
	/// make it Dynamic for a while, and SetKinematick restores it.
	/// </summary>
	private bool kinematicFlg;//空中から落下してこないか

	public GameObject weapon;//武器
	public SpriteRenderer weaponSrite;//武器のスプライト
	
	/// <summary>
	/// Only indices 1 (wind-up pose) and 2 (strike pose) are read, so weaponPos and weaponRotate
	/// need at least three entries when a weapon is used.
	/// </summary>
	public Vector2[] weaponPos;//装備時の武器の座標
	public Vector3[] weaponRotate;//装備時の武器の角度

	/// <summary>
	/// Its _ColorR/G/B are set to 1 and back to 0 around each attack by StartColorChange and
	/// OffChangeColor.
	/// </summary>
	public _2dxFX_ColorRGB colorChange;//色を変えるスクリプト

	public bool bossFlg;//ボス専用パラメータ
	public bool spiarFlg;//槍フラグ
	/// <summary>
	/// Row of the speech text table, chosen once in Start. Each ShowShawtWindow call pairs it with
	/// a situation number: 0 attack, 1 death, 2 hurt, 3 parried, 4 special, 5 opening, 6 victory.
	/// </summary>
	private int shawtID;//どのコメントを表示するかの番号
	public bool attackAnimationFlg;//攻撃時にモーションを取るかどうか	
	public bool anotherMoveTypeFlg;//追加の行動パターンがあるかどうか	
    public bool battleZoneEnemyFlg;
    private float enemyScal;

    private int atk;
    private int def;
    private int magicDef;
    private int HP;
    private int maxHP;

    /// <summary>
    /// Seconds gathered toward the next burn tick; FlameDamage runs each time it passes 0.5.
    /// </summary>
    private float AddFlameTime;
	public bool noDeadAnimationFlg;//死亡モーションいらんやんなフラグ
	private bool isActive;//Activeになっているかどうかのパラメータ				
	/// <summary>
	/// Makes the death presentation in Update run once even though deadFlg stays true.
	/// </summary>
	private bool deadDoFlg;//死亡処理が終了しているかどうか
	/// <summary>
	/// Lets the first hit wake a waiting enemy only once; see HitDamage.
	/// </summary>
	private bool farstMoveFlg;//最初から動き出したかどうか
	/// <summary>
	/// While true, HitDamage applies no knockback, and Update runs movement even if the enemy is
	/// airborne or reeling.
	/// </summary>
	private bool superArmerFlg;//スーパーアーマー	

	/// <summary>
	/// Set on every hit. OffHitDamage clears it only once the enemy is back on the ground.
	/// </summary>
	private bool hitDamageFlg;//攻撃によってのけぞっているかどうか
	private bool fleezeFlg;//氷漬けにされているかどうか
	private bool fleamFlg;//燃やされているかどうか
	/// <summary>
	/// True from DoPary until OffParyFlg, 1.5 seconds later. It stops movement, blocks the enemy's
	/// own contact hits, and boosts damage taken.
	/// </summary>
	private bool paryFlg;//パリィ中かどうか
	private bool chageAttackFlg;
	private bool buttobasiDamageFlg;//ブットバスダメージをおったかどうか

	/// <summary>
	/// Counts parries in a battle zone to pick the sound; HitAttack resets it when the enemy lands
	/// a hit.
	/// </summary>
	private int paryCount;//何回目のパリィなのか
	/// <summary>
	/// Moving platform currently touched; Update copies its horizontal velocity while the enemy
	/// idles.
	/// </summary>
	private Collider2D movePlatForm;//動く足場を踏んでいないかどうか
	private bool deadMooveEnableFlg;//死亡処理が終了して再度当たり判定を行って良いかどうか
	/// <summary>
	/// Index 0, 1 or 2 selecting the shot prefab in DoLongAttack; set by move types 9, 10, 14, 17
	/// and 20.
	/// </summary>
	private int shotBojNum;//必要な弾丸の種類
	/// <summary>
	/// After FoolDown, leaving a Box no longer clears stopFlg.
	/// </summary>
	private bool foolDownFlg;
	
	/// <summary>
	/// Row index into EnemyData.MoveData. A 0 left in the inspector makes SetEnemyData take the row
	/// from EnemyDatas.
	/// </summary>
	public int moveType;//動きのタイプ
	/// <summary>
	/// Timer shared by CheckoMove case 2 (real frame time) and CheckSPAttack case 2 (0.1 per tick),
	/// so both conditions advance the same value.
	/// </summary>
	private float moveTypeChangeTime;//移動タイプの時間
	/// <summary>
	/// Phase for the cosine and sine paths in DoMove; it advances 2 radians per second and is not
	/// reset on a move change.
	/// </summary>
	private float dakouMoveAddTime;//だこう移動のの時間
	private bool stopFlg;//ストップ中かどうか
	/// <summary>
	/// Holds DoMove still for 0.5 seconds after the enemy hits the player.
	/// </summary>
	private bool playerHitFlg;
	private bool defaltFlepFlg;

	public bool shotWeaponShowFlg;//遠距離武器を持つかどうか
	private bool healFlg;//回復するかどうか	
	
	/// <summary>
	/// Attack multiplier above normal: 0 in most attacks, MoveData column 11 times 0.01 in move
	/// type 19, and plus 1 from StartSPAttack. While above 0 the enemy cannot be parried, and
	/// player damage becomes atk * (1 + attackBairitu).
	/// </summary>
	private float attackBairitu;//攻撃力の倍率
	public bool dontShowSkillWeaponFlg;//武器を見せないかどうかのフラグ
	private GameObject attackMark;
	public GameObject attackCollider;
    /// <summary>
    /// Must be set before Start runs, since it indexes EnemyDatas throughout.
    /// </summary>
    public int enemyID = -1;
	/// <summary>
	/// Set by DoButtoBasi0 for the forward launch that kills; YokoButtobasiFlg marks the sideways
	/// throw from DoButtoBasi1.
	/// </summary>
	private bool ButtobasiFlg;
	private bool YokoButtobasiFlg;
	/// <summary>
	/// Seconds of grounded time gathered by CheckSPAttack toward the special-attack cooldown.
	/// </summary>
	private float SPAttackTime;
	public GameObject SPAttackEff;
	/// <summary>
	/// Height threshold. Above it the enemy acts; 0.15 below it the enemy is removed or, in a
	/// battle zone, bounced back. SetEnemyData changes it to 0 for battle-zone enemies and to -2
	/// for floating ones.
	/// </summary>
	private float fallDownNum=-1.35f;




	
	// Use this for initialization
	void Start () {
		// Stats, scale and the HP bar must exist before the first Update, which reads hpBar and
		// fallDownNum.
		SetEnemyData();
		GetShawtID();
	}

	//オープニングコメント表示用の関数
	void StartShawt () {
		// Run through Invoke 3 seconds after start, for battle-zone enemies only.
		setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 5,  true, name);
	}

	//表示するコメントの番号を決める
	void GetShawtID (){
		// EnemyDatas column 18 chooses between two text tables, the same column GetName uses to
		// choose a name list. The integer Random.Range excludes its upper bound, so the index
		// stays in range.
		if (EnemyData.EnemyDatas [enemyID, 18] == 1) {
			shawtID = Random.Range (0, TextData.UnitTextJp1.GetLength (0));
		} else {
			shawtID = Random.Range (0, TextData.UnitTextJp2.GetLength (0));
		}
	}

	/// <summary>
	/// Builds the enemy's runtime state. The order inside matters: boss multipliers are applied
	/// before the random size, HP is scaled by that size before the bar is filled, and speed uses
	/// the final size.
	/// </summary>
	void SetEnemyData () {
		//staticオブジェクトをオフにして当たり判定を有効にする
		gameObject.isStatic = false;

		//モンスターのステータスを読み込む
		atk = GetState.GetEnemyATK (enemyID);
		// Reads the base stats for this enemyID; the boss branches below multiply them with int
		// truncation.
		def = GetState.GetEnemyDEF (enemyID);
		magicDef = GetState.GetEnemyMagicDEF (enemyID);
		maxHP = GetState.GetEnemyHP (enemyID);
		
		//位置情報を初期化
		_transForm = gameObject.transform;
		
		//大きさを変える
		enemyScal = 1f;
		// Bosses have three tiers. Battle-zone bosses get 10x HP and no size change. A boss in
		// every superBossCount-th area gets 1.6x size, 2x HP and 1.2x stats; for example, with
		// superBossCount 5 this is AreaID 4, 9 and so on, never area 0. Other bosses get 1.3x
		// size, 1.4x HP and 1.1x stats. Bosses keep enemyScal at 1.
		if (bossFlg == true) {
            if (battleZoneEnemyFlg) {
                maxHP *= 10;
            }
			else if ((GlobalParam.AreaID + 1) % GlobalParam.superBossCount == 0 && GlobalParam.AreaID != 0) {
				// Multiplies the prefab's own scale, so the tier factor stacks on whatever size
				// the prefab has.
				_transForm.localScale *= 1.6f;
				maxHP = (int)(maxHP * 2.0f);
				atk = (int)(atk * 1.2f);
				def = (int)(def * 1.2f);
				magicDef = (int)(magicDef * 1.2f);
			} else {
				_transForm.localScale *= 1.3f;
				maxHP = (int)(maxHP * 1.4f);
				atk = (int)(atk * 1.1f);
				def = (int)(def * 1.1f);
				magicDef = (int)(magicDef * 1.1f);
			}
		} else {
			// Ordinary enemies vary by up to 5 percent in size; the same factor later scales their
			// HP and speed.
			enemyScal = Random.Range (0.95f, 1.05f);
			transform.localScale = new Vector3 (transform.localScale.x * enemyScal, transform.localScale.y * enemyScal, transform.localScale.z * enemyScal);
		}
		
		animator = GetComponent<Animator> ();
		body2d = GetComponent<Rigidbody2D> ();

		// The bar is parented to the damage canvas, not the enemy, so Update moves it to
		// HPBarPoint every frame.
		hpBar = setting.Pool.InstangeObj3 (HPBarPoint.transform.localPosition, _transForm.rotation).transform;
		hpBar.parent = setting.damageCanvas.transform;
		hpBarSlider = hpBar.gameObject.GetComponent<Slider> ();
		hpBar.position = HPBarPoint.position;
		// For example, maxHP 200 with enemyScal 1.04 gives 208, truncated to an int.
		maxHP = (int)(maxHP * enemyScal);
		HP = maxHP;
		hpBarSlider.maxValue = maxHP;
		hpBarSlider.value = HP;
		
		// Column 2 times 0.1; for example, 20 gives a knockback scale of 2.
		HitBackKeisuu = EnemyData.EnemyDatas [enemyID, 2] * 0.1f;
		AttackBackKeisuuX = (int)(EnemyData.EnemyDatas [enemyID, 3]-EnemyData.EnemyDatas [enemyID, 3] * GlobalParam.abirty[1] / 100.0f);
		AttackBackKeisuuY = (int)(EnemyData.EnemyDatas [enemyID, 4]-EnemyData.EnemyDatas [enemyID, 4] * GlobalParam.abirty[1] / 100.0f);

		defaltY = _transForm.position.y;

		//ゲーム内では高さ単位の為移動速度を10で割って-1をかける
		speed = EnemyData.EnemyDatas [enemyID, 8] * 0.1f * -1;
		// Larger enemies move slower: at enemyScal 1.05, -0.5 becomes -0.5 + (-0.5 * -0.05) =
		// -0.475.
		speed += speed * (1f-enemyScal);
		defaltSpeed = speed;

		//スプライトの初期の向きを保存する
		defaltFlepFlg = GetComponent<SpriteRenderer> ().flipX;

		//行動パターンをノーマルにしている場合抽選を行って敵の行動を決める
		if (moveType == 0) {
			//追加の行動パターンが存在する場合特定条件の時の行動を使う
			if (anotherMoveTypeFlg == true) {
				// Column 15 holds the opening row for enemies with the extra behaviour, and column
				// 9 the normal row. HitDamage later switches the former to column 9.
				moveType = EnemyData.EnemyDatas [enemyID, 15];
			} else {
				moveType = EnemyData.EnemyDatas [enemyID, 9];
			}
		}

		//物理演算の種類を参照する
		//種類がKINEMATICだった時空中から落ちてこないかをチェックする
		if (body2d.bodyType == RigidbodyType2D.Kinematic) {
			// Floating enemies are detected from the body type set in the prefab.
			kinematicFlg = true;
		}

		//モンスターを画面下から出す場合の処理
		if (battleZoneEnemyFlg == true) {
			// Battle-zone enemies start the special-attack loop, speak after 3 seconds, and treat
			// y = 0 as their floor for the bounce-back in Update.
			fallDownNum = 0;
			StartCoroutine ("CheckSPAttack");
			Invoke ("StartShawt", 3f);
		} else if (kinematicFlg == true) {
			fallDownNum = -2f;
		}
		
		//名前を取得
		name = GetName ();
	}

	// Update is called once per frame
	void Update () {
		//画面探知されているかどうか
		if (isActive == false) {
			// The enemy wakes once it is less than 2.8 units ahead of the player on x, or anywhere
			// behind; for example, enemy x 10 and player x 7.5 gives 2.5.
			if(_transForm.position.x-setting.playerScript._transForm.position.x < 2.8f){
				// Activation happens once; DoChangeMoveType then enters the starting row.
				isActive = true;

				//移動タイプをノーマルにする。
				DoChangeMoveType();
			}
		} else if (_transForm.position.y > fallDownNum) {
			// Keeps physics from sleeping so triggers and velocity changes take effect.
			body2d.WakeUp ();
			//死亡中の場合
			if (deadFlg == true) {
				// The death presentation runs once. DoDead has already scheduled removal or set
				// the game-clear step.
				if (deadDoFlg == false) {
					// Without a death animation, the enemy loses its collider and constraints and
					// is flipped upside down, so it falls away under gravity.
					if (noDeadAnimationFlg == true) {
						//物理演算とか当たり判定とか無効にして表示を反転させて消す
						GetComponent<Collider2D> ().enabled = false;
						GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
						GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
						GetComponent<SpriteRenderer> ().flipY = !GetComponent<SpriteRenderer> ().flipY;
						animator.enabled = false;
					} else {
						if (fleezeFlg == false) {
							// A frozen enemy's animator stays paused even after death.
							animator.speed = 1;
						}

						//ボタバシフラグがONの場合死亡モーションを行わないので除外する
						if (ButtobasiFlg == false) {
							// Moves the body to the GroundCheker layer so the corpse is not held
							// up as a normal enemy would be.
							animator.PlayInFixedTime ("Dead", -1);
							//地面に落ちないように群にしておく
							gameObject.layer = LayerMask.NameToLayer ("GroundCheker");
						}
					}

					// deadDoFlg guards this block from running again.
					gameObject.isStatic = true;
					deadDoFlg = true;
					//空中からの敵の場合停止させるために速度を0にしておく
					if (kinematicFlg == true && YokoButtobasiFlg == false) {
						// A floating enemy keeps only its vertical speed, unless it is in the
						// sideways throw, which keeps its flight.
						body2d.velocity = new Vector2 (0, body2d.velocity.y);
					}
				}
			} else {
				//地面に降りている場合、パリィ中ではない場合、パリィ中でも浮いているわけでなく非燃え尽きタイプの場合、またはエネミーがスーパーアーマーの場合
				if ((kinematicFlg == false && isGroundCheker.IsGround () && paryFlg==false) || (hitDamageFlg == false && kinematicFlg == true) || superArmerFlg == true) {
					//攻撃中でもなく凍結中でもない場合
					if (attackFlg == false && fleezeFlg == false) {
						//プレイヤーとの距離
						float keisan = _transForm.position.x - setting.playerScript._transForm.position.x;
                        // keisan is positive when the enemy is right of the player. A battle-zone
                        // enemy more than 0.25 behind the player jumps back in front through
                        // BackPositonMove.
                        if (battleZoneEnemyFlg) {
                            if (-0.25f > keisan) {
                                // BackPositonMove sets attackFlg, so this branch is not re-entered
                                // until ColliderOn clears it.
                                BackPositonMove();
                            } else {
                                DoMove();
                            }
                        } else {
                            // Outside battle zones, an enemy more than 4.5 ahead of or 2 behind
                            // the player is removed together with its pooled HP bar.
                            if (4.5f < keisan) {
                                // The HP bar is a separate pooled object on the canvas, so it must
                                // be handed back before the enemy goes.
                                setting.Pool.ObjDestroy3(hpBar.gameObject);
                                Destroy(gameObject);
                                // Returns so no later code in this frame touches the enemy that
                                // was just scheduled for destruction.
                                return;
                            } else if (-2f > keisan && !battleZoneEnemyFlg) {
                                setting.Pool.ObjDestroy3(hpBar.gameObject);
                                Destroy(gameObject);
                                return;
                            } else {
                                // Within range, and the movement conditions above hold.
                                DoMove();
                            }
                        }
					}
				}

				//燃やされている場合
				if (fleamFlg == true) {
					// Burn ticks follow frame time only while the enemy is active, above its floor
					// and alive.
					AddFlameTime += Time.deltaTime;
					//ダメージを受けた時間が0.5f以上の時
					if (AddFlameTime > 0.5f) {
						// The counter resets to 0 and drops any excess. Over a 2-second burn this
						// gives about three ticks.
						AddFlameTime = 0;
						FlameDamage ();
					}
				}
			}

			
		} else {
            //死んでいない場合
            if (!deadFlg) {
                // The 0.15 margin below fallDownNum gives room before the enemy is removed or
                // bounced.
                if (_transForm.position.y < fallDownNum - 0.15f) {
                    if (battleZoneEnemyFlg) {
                        // A battle-zone enemy is thrown back up and spends 0.5 seconds on layer 20
                        // until ColliderOn sets layer 9.
                        body2d.velocity = new Vector2(2, 4);
                        gameObject.layer = 20;
                        Invoke("ColliderOn", 0.5f);
                    } else {
                        //下に消えたらテキストを削除してオブジェクトを削除する
                        setting.Pool.ObjDestroy3(hpBar.gameObject);
                        // Outside battle zones, falling off removes the enemy and its HP bar.
                        Destroy(gameObject);
                    }
                }
            }
		}



		// DoDead sets hpBar to null, so the bar stops following after death.
		if (hpBar != null) {
			hpBar.position = HPBarPoint.position;
		}

		//足場に乗っている場合足場の移動する力を加算する
		if (movePlatForm != null && animator.GetInteger ("AnimState") == 0) {
			// Only while AnimState is 0. The enemy takes the platform's horizontal velocity, and
			// its own vertical velocity is zeroed.
			body2d.velocity = new Vector2 (movePlatForm.GetComponent<Rigidbody2D> ().velocity.x, 0f);
		}




	}

	/// <summary>
	/// Sorts incoming triggers by tag. All of them are ignored once the enemy is dead.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		//死んでいない場合
		if (deadFlg == false) {
			//ブットバスダメージをオフにするためにfalseにする
			buttobasiDamageFlg = false;
			// buttobasiDamageFlg has just been cleared, so only the Buttobasi case below gets its
			// damage bonus.
			switch (col.gameObject.tag) {
			case "playerAttack":
				//チャージ攻撃かどうかのフラグ
				if (attackBairitu > 0) {
					// While the enemy is buffed, a charge attack is treated as a normal hit and
					// cannot parry.
					chageAttackFlg = false;
				} else {
					//プレイヤーのチャージ攻撃フラグを代入
					chageAttackFlg = setting.playerScript.chageAttackFlg;
				}

				//空中攻撃かどうかのフラグ
				bool jumpFlg = false;
				//武器攻撃かどうかのチェック
				if (GlobalParam.WeaponItemID != -1 && ItemData.ItemDatas [GlobalParam.WeaponItemID, 8] == 1) {
					//プレイヤーのチャージ攻撃フラグを代入
					chageAttackFlg = col.GetComponent<ThrowWeapon> ().chageAttackFlg;
					//空中攻撃かどうかのフラグ
					jumpFlg = col.GetComponent<ThrowWeapon> ().jumpFlg;
				} else {
					//空中にいる場合特攻
					if (setting.playerScript.isGroundCheker.IsGround () == false) {
						// For melee without a throwing weapon, an airborne player counts as a jump
						// attack for the abirty[3] bonus.
						jumpFlg = true;
					}
				}

				//攻撃用のコライダを持っている敵の場合
				if (attackCollider != null) {
					//攻撃用のコライダがアクティブ中であり、チャージ攻撃の場合パリィされる
					if (attackCollider.active) {
						// A charge hit against an active attack collider, with no buff on the
						// enemy, is a parry instead of normal damage.
						if (setting.actionControoler.chageTime > 0 || chageAttackFlg == true) {
							//相手の攻撃バフが有効化されていない時にパリィを開始する
							if (attackBairitu == 0) {
								// DoPary sets paryFlg, which blocks movement and boosts later
								// damage.
								DoPary ();
								//確率に応じて、ボスではないときにボタバシを行う
								if (GlobalParam.abirty [34] + 1 > Random.Range (0, 100) && bossFlg == false) {
									// The chance of the fatal forward launch is abirty[34] + 1
									// percent; for example, abirty[34] = 0 gives 1 in 100. Bosses
									// are exempt.
									DoButtoBasi0 ();
								}
							} else {
								// The enemy was buffed, so the charge lands as an ordinary hit.
								NormalHitDamage (jumpFlg);
							}
						} else {
							NormalHitDamage (jumpFlg);
						}
					} else {
						NormalHitDamage (jumpFlg);
					}
				} else {
					NormalHitDamage (jumpFlg);
				}
	
				// A charge hit removes super armor after the damage, so later hits can knock the
				// enemy back.
				if (chageAttackFlg == true) {
					superArmerFlg = false;
				}
				break;
			// PlayerSkill needs a SkillObj on the collider. skillData rows give status, knockback
			// and power for skillIndex.
			case "PlayerSkill":
				//攻撃フラグをオフにしてダメージを与える
				attackFlg = false;
				// Interrupts the enemy and drops armor before the skill damage is applied.
				superArmerFlg = false;

				int[,] skillData = col.gameObject.GetComponent<SkillObj> ().skillData;
				int skillIndex = col.gameObject.GetComponent<SkillObj> ().skillIndex;
                // Status odds use PlayerData.SkillDatas column 14 against 300 in a battle zone and
                // 100 elsewhere; for example, 30 gives 10 percent there versus 30 percent here.
                // Freeze is checked first, so a skill triggers at most one status.
                if (battleZoneEnemyFlg) {
                    //プレイヤーのスキルに応じて状態異常を付与し、それぞれの効果を開始する
                    if (skillData[skillIndex, 9] == 1 && Random.Range(0, 300) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14]) {
                        StartFreeze();
                    }
                    //プレイヤーのスキルに応じて状態異常を付与し、それぞれの効果を開始する
                    else if (skillData[skillIndex, 9] == 2 && Random.Range(0, 300) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14]) {
                        StartFream();
                    }
                } else {
                    //プレイヤーのスキルに応じて状態異常を付与し、それぞれの効果を開始する
                    if (skillData[skillIndex, 9] == 1 && Random.Range(0, 100) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14]) {
                        StartFreeze();
                    }
                    //プレイヤーのスキルに応じて状態異常を付与し、それぞれの効果を開始する
                    else if (skillData[skillIndex, 9] == 2 && Random.Range(0, 100) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14]) {
                        StartFream();
                    }
                }
					
				//発生者に応じて敵を吹き飛ばす
				if (skillData [skillIndex, 3] == -1) {
					// Column 3 = -1: the enemy's distance to the right of the skill, floored at 0,
					// is passed as both damageKeisuu and horizontal knockback. Vertical knockback
					// comes from column 13.
					float KeisanKekka = gameObject.transform.position.x - col.transform.position.x;
					
					if (KeisanKekka<0) {
						KeisanKekka = 0;
					}
					HitDamage (KeisanKekka, KeisanKekka, skillData [skillIndex, 13] * 0.01f, false, true, skillData [skillIndex, 0], skillData [skillIndex, 2], false);
					
				} else if (skillData [skillIndex, 3] < -1) {
					// Column 3 below -1: the signed distance is scaled by column 3 percent and
					// kept only if positive. For example, an enemy 0.5 left of the skill (distance
					// -0.5) with column 3 = -150 gives 0.75, used for both knockback axes.
					float KeisanKekka = (gameObject.transform.position.x - col.transform.position.x) * skillData [skillIndex, 3] * 0.01f;
					if (KeisanKekka<0) {
						KeisanKekka = 0;
					}
					
					HitDamage (0, KeisanKekka, KeisanKekka, false, true, skillData [skillIndex, 0], skillData [skillIndex, 2], false);
				} else {
					// Otherwise columns 3 and 13 are knockback percentages, for example 120 giving
					// 1.2.
					HitDamage (0, skillData [skillIndex, 3] * 0.01f, skillData [skillIndex, 13] * 0.01f, false, true, skillData [skillIndex, 0], skillData [skillIndex, 2], false);
				}
				break;
			// Body contact with the player: a charging player parries an unbuffed enemy, and no
			// hit is exchanged.
			case "Player":
				//相手の攻撃バフが有効化されていない場合
				if (attackBairitu == 0) {
					//プレイヤーがチャージ攻撃をしている場合パリィを開始する
					if (setting.playerScript.chageAttackFlg == true || setting.actionControoler.chageTime > 0) {
						DoPary ();
						break;
					}
				}
					
				//無敵状態ではない場合
				if (setting.playerScript.NoDamageFlg == false) {
					// Delayed 0.01 seconds so a parry arriving in the same moment can set paryFlg
					// first; CheckPlayerHit then skips the hit.
					Invoke ("CheckPlayerHit", 0.01f);
				} else {
					//無敵状態の場合攻撃フラグをおとして攻撃が無効になることを対処し、ダメージを与える
					attackFlg = false;
					superArmerFlg = false;
					NormalHitDamage (false);
				}
				break;

			//一時停止ポイントの場合ストップフラグをトゥルーにして一時停止にして攻撃モーションなどをリセットしてしまう
			case "StopPoint":
				// Only ground enemies stop at stop points; OnTriggerExit2D releases them.
				if (kinematicFlg == false) {
					stopFlg = true;
					animator.SetInteger ("AnimState", 0);
				}
				break;
			//レイヤー変更点の場合レイヤーを変更する
			case "LayerSwicher":
				// The layer is 9 when the switcher is at least 0.02 above the spawn point's
				// height, and 23 otherwise.
				if (SpornPoint.position.y + 0.02f <= col.transform.position.y) {
					gameObject.layer = 9;
				} else {
					gameObject.layer = 23;
				}
				break;
			// Any collider tagged Buttobasi does this, including an enemy thrown sideways by
			// DoButtoBasi1. The hit counts as a shot, so it gets the abirty[5] and abirty[35]
			// bonuses and no critical roll.
			case "Buttobasi":
				//攻撃フラグをオフにしてダメージを与える
				attackFlg = false;
				superArmerFlg = false;
				buttobasiDamageFlg = true;
				HitDamage (0, 2f, 1f, true, false, -1, -1, false);
				break;
			case "Block":
				//怪力ボタバシ中はブロックに当たったらボタバシを解除する
				if (YokoButtobasiFlg == true) {
					// A sideways-thrown enemy stops at a Block and takes impact damage.
					ButtobasuRebarse ();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Starts a parry on the first hit of a window; further calls do nothing until OffParyFlg
	/// clears paryFlg 1.5 seconds later.
	/// </summary>
	void DoPary(){
		//初めてパリィをされていない場合
		if (paryFlg == false) {
			//時間をスローにする
			Time.timeScale = 0.07f;
			// Time.timeScale is set to 0.07 just before this, and Invoke delays count scaled time,
			// so the 1.5-second wait is much longer in real time while the slowdown lasts.
			animator.PlayInFixedTime ("Hit", -1);
			paryFlg = true;	
			//スーパーアーマーをリセットし、動けなくする
			superArmerFlg = false;
			// Tells the player's action controller a parry happened and clears its recharge time.
			setting.actionControoler.doParyFlg = true;
			setting.actionControoler.retyageTime = 0;
			CancelInvoke ("OffParyFlg");
			Invoke ("OffParyFlg", 1.5f);

			//攻撃をキャンセル
			if (attackCollider != null) {
				// Disables the hitbox so an attack in progress cannot land.
				attackCollider.SetActive (false);
			}
			animator.SetBool ("Pary", true);

			//エフェクト表示
			ShowParyEff ();

			//カメラを揺らす
			setting.gameControoler.cameraControoler.CameraShake ();
			//プレイヤーに対する返し技時のテキストを表示する
			setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 3, true, name);

			//攻撃モーションを構成するメソッドを全てキャンセルして攻撃を行えなくする
			attackFlg = false;
			// Cancels every scheduled attack step so a pending wind-up cannot fire after the
			// parry.
			CancelInvoke ("DoLongAttack");
			CancelInvoke ("DoJyuoutyuuAttack");
			CancelInvoke ("OffAttackFlg");
			CancelInvoke ("OffLongAttackFlg");
			CancelInvoke ("DoNearAttack");
			CancelInvoke ("StartColorChange");

			//物理演算の種類に応じて飛ばされる初期体力を変更する
			if (kinematicFlg == true) {
				// A floating enemy falls for 1.5 seconds, then SetKinematick restores it. For
				// example, a knockback scale of 2 gives velocity (0.8, 3).
				if (body2d.bodyType == RigidbodyType2D.Kinematic) {
					CancelInvoke ("SetKinematick");
					Invoke ("SetKinematick", 1.5f);
					body2d.bodyType = RigidbodyType2D.Dynamic;
					body2d.velocity = new Vector2 (HitBackKeisuu * 0.4f, HitBackKeisuu * 1.5f);
				}
            }

			//戦闘ゾーンでのみパリィ音がなるように設定
            if (battleZoneEnemyFlg) {
                // The first parry and later parries play different sounds; only battle-zone
                // enemies count them.
                if (paryCount == 0) {
                    setting.soundController.SoundPlay(82);
                } else {
                    setting.soundController.SoundPlay(83);
                }
                paryCount++;
            }
		}
	}

    /// <summary>
    /// Both branches apply the same 0.7 knockback. A charge hit that was not parried also throws
    /// the enemy sideways, unless it is a boss outside a battle zone.
    /// </summary>
    void NormalHitDamage(bool jumpFlg) {
		//チャージ攻撃フラグならダメージを正常に行う
		if (chageAttackFlg == true && paryFlg == false) {
			HitDamage (0, 0.7f, 0.7f, false, false, -1, -1, jumpFlg);
			//ボスではないか戦闘ゾーンのエネミーの場合怪力ダメージを出す
			if(bossFlg==false || battleZoneEnemyFlg == true){
				DoButtoBasi1 ();
			}
		} else {
			HitDamage (0, 0.7f, 0.7f, false, false, -1, -1, jumpFlg);
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		//しんでいない場合
		if (deadFlg == false) {
			//ストップポイントから離れてストップ中の場合
			if (col.gameObject.tag == "StopPoint" && stopFlg == true) {
				// Leaving a stop point restarts the current move type so animation and speed are
				// set again.
				stopFlg = false;
				DoChangeMoveType ();
			}
		}

		// Checked whether dead or not, so a corpse does not keep following a platform it left.
		if (col.gameObject.tag == "MovePlatForm") {
			movePlatForm = null;
		}
	}

	//足場であり、非燃え尽き技の場合
	void OnTriggerStay2D(Collider2D col)
	{
        // Only ground enemies outside battle zones ride platforms.
        if (col.gameObject.tag == "MovePlatForm" && kinematicFlg == false && !battleZoneEnemyFlg) {
			movePlatForm = col;
		}
	}

	void ShowParyEff(){
		//位置を設定して
		Vector2 effStartPos = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y);
		// The parry effect is created at the enemy's position and removed after 1 second.
		GameObject parryEff=Instantiate (setting.paryEff, effStartPos, setting.paryEff.transform.rotation);
		Destroy(parryEff,1f);
	}

	void CheckPlayerHit(){
		// Runs 0.01 seconds after contact; a parry in between cancels the hit.
		if (paryFlg == false) {
			//パリィ中ではない場合はヒット処理を行う
			HitAttack ();
		}
	}

	void OffParyFlg(){
		paryFlg = false;
		// Ends the parry pose. The animator resumes only if the enemy is not frozen.
		animator.SetBool ("Pary", false);

		//体が完全に冷凍されていな場合
		if (fleezeFlg == false) {
			animator.speed = 1f;
		}
	}

	//凍った時の処理
	void StartFreeze(){
		// A new freeze restarts its 2-second timer. Zero speed and a paused animator hold the
		// enemy, and fleezeFlg also blocks Update movement and special attacks.
		fleezeFlg = true;

		//動けなくする
		body2d.velocity = Vector2.zero;
		//アニメーションを停止
		animator.speed = 0;

		//解除処理を行う
		CancelInvoke ("OffFleezeFlg");
		Invoke ("OffFleezeFlg", 2f);

		//色を青くする
		if (GetComponent<_2dxFX_ColorChange> () != null) {
			// _2dxFX_ColorChange is disabled so the tint set below is what shows.
			GetComponent<_2dxFX_ColorChange> ().enabled = false;
		}
		float r = 0.0f;
		float b = 1f;
		float g = 1f;
		float a = 1f;
		GetComponent<SpriteRenderer> ().color = new Color (r, g, b, a);

		//凍った時の効果音を開始する
		setting.soundController.SoundPlay(72);
	}

	//燃やされた時の処理
	void StartFream(){
		// Burn lasts 2 seconds, and a repeat burn restarts the timer. Update deals the damage
		// while fleamFlg is set.
		fleamFlg = true;

		//解除処理を行う
		CancelInvoke ("OfffleamFlgFlg");
		Invoke ("OfffleamFlgFlg", 2f);

		//色を赤くする
		if (GetComponent<_2dxFX_ColorChange> () != null) {
			GetComponent<_2dxFX_ColorChange> ().enabled = false;
		}
		float a = 1f;
		float r = 1.0f;
		float b = 0;
		float g = 0;
		GetComponent<SpriteRenderer> ().color = new Color (r, g, b, a);

		//燃えた時の効果音を開始する
		setting.soundController.SoundPlay(73);
	}

	//凍結を解除する処理
	void OffFleezeFlg(){
		//色を変えるスクリプトを再度アクティブにしてエネミーの色を白にする
		if (GetComponent<_2dxFX_ColorChange> () != null) {
			// Thawing re-enables _2dxFX_ColorChange and restores full animator speed and white
			// colour.
			GetComponent<_2dxFX_ColorChange> ().enabled = true;
		}

		//アニメーションを再生
		animator.speed = 1f;
		fleezeFlg = false;

		//色を初期化する
		float r = 1.0f;
		float b = 1f;
		float g = 1f;
		float a = 1f;
		GetComponent<SpriteRenderer> ().color = new Color (r, g, b, a);
	}

	//燃焼を解除する処理
	void OfffleamFlgFlg(){
		//色を変えるスクリプトを無効にしてエネミーの色を白にする
		if (GetComponent<_2dxFX_ColorChange> () != null) {
			// Unlike OffFleezeFlg, this leaves _2dxFX_ColorChange disabled and only restores white
			// colour.
			GetComponent<_2dxFX_ColorChange> ().enabled = false;
		}
		fleamFlg = false;

		//色を初期化する
		float r = 1.0f;
		float b = 1f;
		float g = 1f;
		float a = 1f;
		GetComponent<SpriteRenderer> ().color = new Color (r, g, b, a);
	}

	/// <summary>
	/// Applies one hit. It wakes a waiting enemy, scales and applies knockback, starts the hurt
	/// state, builds damage from stacked percentage bonuses with int truncation at each step,
	/// subtracts at least 1, and shows a popup. damageKeisuu, skillID and skillATK are passed
	/// through to GetState.GetDamage; shotFlg and SkillAttackFlg choose the bonus path.
	/// </summary>
	public void HitDamage(float damageKeisuu, float hitBackKeisuuX, float hitBackKeisuuY, bool shotFlg, bool SkillAttackFlg, int skillID, int skillATK, bool jumpFlg){
		//最初から動いていない場合、大人しく待機している敵が行動を起こす
		if (farstMoveFlg == false && anotherMoveTypeFlg == true && EnemyData.MoveData [moveType, 0] == 0 && EnemyData.MoveData [moveType, 1] == 1) {
			// A waiting enemy (MoveData column 0 = 0, column 1 = 1) with the extra behaviour
			// switches to its normal row on its first hit only.
			farstMoveFlg = true;

			moveType = EnemyData.EnemyDatas [enemyID, 9];
			DoChangeMoveType ();
		}

		//コンボを加算
		GlobalParam.conboCount++;

		//凍結中ではない場合はアニメーションを戻す
		if (fleezeFlg == false) {
			// Unfreezes the animator from a pause; a frozen enemy stays paused.
			animator.speed = 1;
		}

		//プレイヤーの攻撃によるノックバック力の倍率をプレイヤデータから参照して倍率を計算する
		hitBackKeisuuX *= 0.6f;
		hitBackKeisuuX += hitBackKeisuuX * GlobalParam.abirty [2] / 100.0f;
		hitBackKeisuuY += hitBackKeisuuY * GlobalParam.abirty [2] / 200.0f;

		//やられていて吹き飛ばされている場合は吹き飛ぶ力を弱める
		if (hitDamageFlg == true) {
			// Repeated hits while reeling lift the enemy only 40 percent as high.
			hitBackKeisuuY *= 0.4f;
		}

		//ノックバック力が0以上スーパーアーマーでなく攻撃中でもない場合ノックバック力を更新する
		if (HitBackKeisuu > 0 && superArmerFlg == false && attackFlg == false) {
			//空中の敵の場合は上に持ち上げる力を弱める
			if (kinematicFlg == true) {
				// Floating enemies turn Dynamic to be pushed; OffHitDamage or SetKinematick
				// returns them to Kinematic.
				body2d.bodyType = RigidbodyType2D.Dynamic;
				// A skill whose SkillDatas column 3 is negative lifts a floating enemy only half
				// its knockback scale.
				if (SkillAttackFlg == true && PlayerData.SkillDatas [skillID, 3] < 0) {
					body2d.velocity = new Vector2 (HitBackKeisuu * hitBackKeisuuX, HitBackKeisuu * 0.5f);
				} else if (ButtobasiFlg == true) {
					// During the forward launch, both scaled knockback axes apply.
					body2d.velocity = new Vector2 (HitBackKeisuu * hitBackKeisuuX, HitBackKeisuu * hitBackKeisuuY);
				} else {
					// Other hits on floating enemies use a fixed (0.4, 1) times the knockback
					// scale.
					body2d.velocity = new Vector2 (HitBackKeisuu * 0.4f, HitBackKeisuu);
				}
			} else { 
				// A parried ground enemy flies 30 percent farther horizontally.
				if (paryFlg == true) {
					//パリィを行われた時
					body2d.velocity = new Vector2 (HitBackKeisuu * hitBackKeisuuX * 1.3f, HitBackKeisuu * hitBackKeisuuY);
				} else {
					body2d.velocity = new Vector2 (HitBackKeisuu * hitBackKeisuuX, HitBackKeisuu * hitBackKeisuuY);
				}
			}
		}

		//やられたフラグをオンにして0.6f後に解除する
		hitDamageFlg = true;
		// Restarting the 0.6-second timer on every hit keeps the hurt state alive through combos.
		CancelInvoke ("OffHitDamage");
		Invoke ("OffHitDamage", 0.6f);

		//怪力とボタバシ状態でない場合モーションを変える
		if (ButtobasiFlg==false && YokoButtobasiFlg==false && attackFlg == false) {
			// Only when not thrown and not attacking, so attack and throw animations are not cut
			// off.
			animator.PlayInFixedTime ("Hit", -1);
			//武器を見せている場合は武器を隠す
			if (weapon != null) {
				weapon.SetActive (false);	
			}
		}

		//ダメージ量をGetState.GetDamage関数から受け取る
		int damage = 0;
		//スキル攻撃かどうかで防御力を魔法防御力にする
		if (SkillAttackFlg == true) {
			// Skills are checked against magic defence, other hits against physical defence.
			damage = GetState.GetDamage (damageKeisuu, SkillAttackFlg, skillID, skillATK, magicDef);
		} else {
			damage = GetState.GetDamage (damageKeisuu, SkillAttackFlg, skillID, skillATK, def);
		}

		//ブットバス攻撃ならアビリティ分加算する
		if (buttobasiDamageFlg == true) {
			// buttobasiDamageFlg is only true for hits from a Buttobasi-tagged collider.
			damage += (int)(damage * GlobalParam.abirty [35] / 100.0f);
		}

		//会心の一撃フラグ
		bool kaisin = false;

		//スキル攻撃の場合
		if (SkillAttackFlg == true) {
			// Skills get abirty[10] percent; a parried enemy takes 50 percent more on top.
			damage += (int)(damage * GlobalParam.abirty [10] / 100.0f);

			//パリィ中の場合はダメージを半分上昇させる
			if (paryFlg == true) {
				setting.soundController.SoundPlay(71);
				damage += (int)(damage * 0.5f);
			}
		} else if (shotFlg == true) {
			// Shots get only abirty[5] percent: no critical, parry or jump bonus.
			damage += (int)(damage * GlobalParam.abirty [5] / 100.0f);
		} else {
			//武器無しの場合じゃない場合
			if (GlobalParam.WeaponItemID != -1) {
				//特定の武器を使用している場合は特攻を加算する
				if (ItemData.ItemDatas [GlobalParam.WeaponItemID, 8] == 1) {
					// With the throwing weapon (ItemDatas column 8 = 1), the charge flag comes
					// from the weapon object; with other weapons, it comes from the player. Either
					// way the bonus is 50 percent times (1 + abirty[31]/100); for example, 100
					// with abirty[31] = 20 becomes 160. Fists get no charge bonus.
					if (chageAttackFlg == true) {
						damage += (int)(damage * 0.5f * (1f + GlobalParam.abirty [31] / 100.0f));
					}
				} else {
					//それ以外の武器のチャージ攻撃特攻を加算する
					if (setting.playerScript.chageAttackFlg == true) {
						damage += (int)(damage * 0.5f * (1f + GlobalParam.abirty [31] / 100.0f));
					}
				}
			}
			// GlobalParam.ATKUP is a fraction, so 0.25 adds 25 percent.
			damage += (int)(damage * GlobalParam.ATKUP);

			// Enemies whose EnemyDatas column 0 is -1 take abirty[14] percent more.
			if (EnemyData.EnemyDatas [enemyID, 0] == -1) {
				damage += (int)(damage * GlobalParam.abirty [14] / 100.0f);
			}


			//会心の一撃を発生できた場合は会心の一撃の特攻を加算し、効果音を流す
			if (Random.Range (0, 10000) < GlobalParam.abirty [6] + 100) {
				// A critical hit happens when Random.Range(0, 10000) is below abirty[6] + 100;
				// with abirty[6] = 0 that is 1 percent.
				kaisin = true;
				setting.soundController.SoundPlay(71);
				damage += (int)(damage * GlobalParam.abirty [32] / 100.0f);
				// After the abirty[32] bonus, damage is tripled; for example, 100 with abirty[32]
				// = 10 becomes 110, then 330.
				damage += (damage * 2);
			}

			//パリィ中の場合はダメージを半分上昇させる
			if (paryFlg == true) {
				// A parried enemy takes 50 percent more, then abirty[16] percent more on that.
				setting.soundController.SoundPlay(71);
				damage += (int)(damage * 0.5f);
				damage += (int)(damage * GlobalParam.abirty [16] / 100.0f);
			}

			//空中攻撃だったら追加する
			if (jumpFlg == true) {
				// abirty[3] rewards hits made in the air.
				damage += (int)(damage * GlobalParam.abirty [3] / 100.0f);
			}

			// Melee status odds use abirty[12] for freeze and abirty[13] for burn, against 300 in
			// a battle zone and 100 elsewhere; burn is rolled only if freeze missed.
			if (battleZoneEnemyFlg == true) {
				if (Random.Range (0, 300) < GlobalParam.abirty [12]) {
					StartFreeze ();
				} else if (Random.Range (0, 300) < GlobalParam.abirty [13]) {
					StartFream ();
				}
			} else {
				if (Random.Range (0, 100) < GlobalParam.abirty [12]) {
					StartFreeze ();
				} else if (Random.Range (0, 100) < GlobalParam.abirty [13]) {
					StartFream ();
				}
			}
		}

		//ダメージが1未満の場合ダメージを1にする
		if (damage < 1) {
			// Every hit removes at least 1 HP, however high the defence.
			damage = 1;
		}

		// HP may go below zero here; DoDead then sets it to 0.
		HP -= damage;

		// Death comes before the hurt line. A parried enemy shows no hurt line, because DoPary has
		// already shown one.
		if (HP <= 0) {
			DoDead ();
		} else {
			//パリィされ中ではない場合コメントを表示する
			if (paryFlg == false) {
				// Situation 2 is the hurt line.
				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 2, false, name);
			}
		}

		//Hpバーを更新してエネミーの高さを使ってダメージを表示する座標を取得
		hpBarSlider.value = HP;
		// The popup starts above the enemy at the height in EnemyDatas column 11, given in
		// hundredths.
		Vector2 damageStartPos = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y + EnemyData.EnemyDatas [enemyID, 11] / 100f);

		//遠距離によるものまたはスキルによるものならアイコンの表示方法を変える
		if (shotFlg == true || SkillAttackFlg == true) {
			// Shots and skills use a different hit-effect object from melee.
			GameObject attackEff6 = setting.Pool.InstangeObj6 (damageStartPos, gameObject.transform.rotation);
		} else {
			//それ以外は別のアイコンを表示
			GameObject  attackEff1=setting.Pool.InstangeObj2 (damageStartPos, gameObject.transform.rotation);
		}

		//ダメージを表示
		GameObject damageText=setting.Pool.InstangeObj1 (damageStartPos, gameObject.transform.rotation);
		// The number floats upward at 1.5 units per second.
		damageText.GetComponent<Text>().text=damage.ToString();
		damageText.GetComponent<Rigidbody2D> ().velocity = new Vector2(0, 1.5f);

		//大きさと色をダメージの種類で決める
		float damageScal = 1f;

		// Critical takes priority over parry: both use the larger 0.0055 size, with colour 1 and
		// colour 2 of damageTextColor.
		if (kaisin == true) {
			damageText.transform.localScale = new Vector3 (0.0055f * damageScal, 0.0055f * damageScal, 0.0055f * damageScal);
			damageText.GetComponent<Text> ().color = setting.battleViwe.damageTextColor [1];
		} else if (paryFlg == true) {
			damageText.transform.localScale = new Vector3 (0.0055f * damageScal, 0.0055f * damageScal, 0.0055f * damageScal);
			damageText.GetComponent<Text> ().color = setting.battleViwe.damageTextColor [2];
		} else {
			damageText.transform.localScale = new Vector3 (0.0035f * damageScal, 0.0035f * damageScal, 0.0035f * damageScal);
			damageText.GetComponent<Text> ().color = setting.battleViwe.damageTextColor [0];
		}
		damageText.transform.parent=setting.damageCanvas.transform;
        // Rows whose condition (MoveData column 1) is 6 roll a new move on each hit; CheckoMove
        // does nothing for 6, so hits are their only trigger.
        if (EnemyData.MoveData[moveType, 1] == 6) {
            GetNewMoveType();
        }
	}

	void FlameDamage(){
		// One burn tick costs 5 percent of max HP, or 2 percent in a battle zone; for example, 208
		// max HP gives 10 or 4. Truncation makes a tick 0 when max HP is below 20, or below 50 in
		// a battle zone.
		setting.soundController.SoundPlay(73);

		int damage =(int)(maxHP * 0.05f);
		if (GlobalParam.battleZoneFlg == true) {
			damage =(int)(maxHP * 0.02f);
		}

		HP -= damage;

		// A burn tick can kill, through the same DoDead path as hits.
		if (HP <= 0) {
			DoDead ();
		}

		hpBarSlider.value = HP;
		Vector2 damageStartPos = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y);

		GameObject attackEff1 = setting.Pool.InstangeObj2(damageStartPos, gameObject.transform.rotation);

		GameObject damageText=setting.Pool.InstangeObj1 (damageStartPos, gameObject.transform.rotation);
		damageText.GetComponent<Text>().text=damage.ToString();
		damageText.GetComponent<Rigidbody2D> ().velocity = new Vector2(0, 1.5f);

		// Burn numbers are drawn at 65 percent of the normal small size.
		float damageScal = 0.65f;

		damageText.transform.localScale = new Vector3 (0.0035f * damageScal, 0.0035f * damageScal, 0.0035f * damageScal);
		damageText.GetComponent<Text> ().color = setting.battleViwe.damageTextColor [0];
		// Pushes burn numbers sideways so they separate from hit numbers.
		damageText.GetComponent<Rigidbody2D> ().AddForce(new Vector2(50, 100));

		damageText.transform.parent=setting.damageCanvas.transform;
	}

	/// <summary>
	/// Kills the enemy once; later calls do nothing because of deadFlg. It stops attacks, removes
	/// the HP bar, spawns rewards, schedules removal, and may heal the player.
	/// </summary>
	public void DoDead(){
		//死亡していない場合スーパーアーマーを解除し、死亡処理を開始する
		if (deadFlg == false) {
			// Clears attack state so no scheduled attack can fire after death.
			superArmerFlg = false;
			attackFlg = false;

			//攻撃モーションを構成するメソッドを全てキャンセルして攻撃を行えなくする
			CancelInvoke ("DoLongAttack");
			// Every Invoke that continues an attack is cancelled.
			CancelInvoke ("DoJyuoutyuuAttack");
			CancelInvoke ("OffAttackFlg");
			CancelInvoke ("OffLongAttackFlg");
			CancelInvoke ("DoNearAttack");
			CancelInvoke ("StartColorChange");

			if (weapon != null) {
				weapon.SetActive (false);	
			}

			if (attackCollider != null) {
				attackCollider.SetActive (false);
			}

			// HP is clamped to 0, and deadFlg makes Update run the death presentation next frame.
			HP = 0;
			deadFlg = true;
			if (hpBar != null) {
				hpBar.gameObject.SetActive (false);
			}
			// The pooled bar is handed back and hpBar is nulled, which stops Update repositioning
			// it.
			setting.Pool.ObjDestroy3 (hpBar.gameObject);
			hpBar = null;
			//再生を開始
			animator.speed = 1;

			//撃破数を加算
			GlobalParam.koCount++;

			// Situation 1 is the death line.
			setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 1, false, name);

			//エネミーのランクに応じて魂を発生させる
			int soulNum = (int)(EnemyData.EnemyDatas [enemyID, 1] / 100.0f * 4);

			// The soul count is EnemyDatas column 1 / 100 * 4, truncated; for example, 150 gives 6
			// souls, and a value below 25 gives none.
			for (int i = 0; i < soulNum; i++) {
				GameObject soulObj=setting.Pool.InstangeObj4 (GetComponent<SpriteRenderer> ().bounds.center, transform.rotation);
				// Each soul's value comes from GetState.GetSoul with the count, then DoStart is
				// called on it.
				soulObj.GetComponent<SoulScript>().soulNum=GetState.GetSoul (soulNum, enemyID);
                soulObj.GetComponent<SoulScript>().DoStart();
				soulObj.GetComponent<Rigidbody2D> ().velocity = new Vector2(Random.Range(-1.5f, 1.5f), Random.Range(1f,2.5f));
			}

			//ドロップ率を計算してアイテムを発生させる
            if (!GlobalParam.battleZoneFlg) {
                // No drops in a battle zone. Elsewhere, bosses drop every time and others when
                // CheckMaterialDrop succeeds.
                if (GetState.CheckMaterialDrop() || bossFlg == true) {
                    GameObject dropMater = GameObject.Instantiate(setting.dropMaterial, GetComponent<SpriteRenderer>().bounds.center, setting.dropMaterial.transform.rotation);
                    dropMater.GetComponent<DropMaterial>().setting = setting;
                    dropMater.GetComponent<DropMaterial>().InstanceDropITem(0);
                }
            }
			//タグを外す
			gameObject.tag="Untagged";

			// deadMooveEnableFlg is set 0.1 seconds after death.
			Invoke ("OnDeadMooveEnableFlg", 0.1f);

			// A battle-zone boss's death sets the game-clear step and idles the player, and the
			// body is not destroyed. Any other enemy is removed 5 seconds later.
			if (bossFlg == true && GlobalParam.battleZoneFlg == true) {
				GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
				setting.playerScript.animator.SetInteger ("AnimState", 0);
				setting.playerScript.animator.PlayInFixedTime ("Vampire_Idle", -1);
			} else {
				//5秒後に削除する
				Destroy (gameObject, 5f);
			}

			// Gravity is turned on so floating enemies fall too. A launched enemy gets a stronger
			// push.
			if (ButtobasiFlg == true) {
				body2d.AddForce (new Vector2 (100f, 175f));
				body2d.gravityScale = 1;
			} else {
				body2d.AddForce (new Vector2 (50f, 125f));
				body2d.gravityScale = 1;
			}

			//アビリティに応じてプレイヤーのHPを回復させる
			if (GlobalParam.abirty [33] > 0) {
				// Heals abirty[33] percent of the player's max HP, capped at max; for example, max
				// 500 and 4 percent gives 20.
				GlobalParam.playerHP += (int)(GlobalParam.playerMaxHP * GlobalParam.abirty [33] / 100f);
				if (GlobalParam.playerHP > GlobalParam.playerMaxHP) {
					GlobalParam.playerHP = GlobalParam.playerMaxHP;
				}
			}
		}
	}
	
	//死亡処理と同時ダメージ処理が行われていた場合ダメージ処理を無効化する
	void OnDeadMooveEnableFlg(){
		// Set 0.1 seconds after death by DoDead.
		deadMooveEnableFlg = true;
	}

	void OnCollisionEnter2D(Collision2D col){
		//プレイヤーと接触し、死んでおらずパリィ中でもない場合
		if (col.gameObject.tag == "Player" && deadFlg == false && paryFlg == false) {
			//無敵状態ではない場合はヒット処理を行う
			if (setting.playerScript.NoDamageFlg == false && setting.playerScript.chageAttackFlg == false && setting.actionControoler.chageTime <= 0) {
				// Solid contact hurts the player only if the player is not invulnerable and not
				// charging. A charging player is handled as a parry by the trigger path.
				Invoke ("CheckPlayerHit", 0.01f);
			}
		} else if (col.gameObject.tag == "Box") {
			// A Box halts movement until OnCollisionExit2D.
			stopFlg = true;
		}
	}

	void OnCollisionExit2D(Collision2D other){
		if (other.gameObject.tag == "Box") {
			if (foolDownFlg == false) {
				// After FoolDown the enemy stays stopped even after leaving the Box.
				stopFlg = false;
			}
		}
	}
		
	void OffHitDamage(){
		//接地判定が行われている場合
		if (isGroundCheker != null) {
			//地面に降りていたら、
			if (isGroundCheker.IsGround ()) {
				// hitDamageFlg stays set until the enemy lands, retrying every 0.1 seconds.
				// Without a ground checker it clears at once.
				hitDamageFlg = false;
			} else {
				//0.1秒後にヒットダメージを解除する処理を再起呼出する
				Invoke ("OffHitDamage", 0.1f);
			}
		} else {
			hitDamageFlg = false;
		}

		//ノックバック系の初期化処理を行う
		SetKinematick ();
	}

	//ノックバック状態を初期化する
	void SetKinematick(){
		//空中の敵の場合は物理演算をKINEMATICに戻して上下の速度を除外する
		if (kinematicFlg == true && deadFlg == false) {
			// Floating enemies regain Kinematic and keep only horizontal speed; dead ones are left
			// falling.
			body2d.bodyType = RigidbodyType2D.Kinematic;
			body2d.velocity = new Vector2 (body2d.velocity.x, 0f);
		}
	}

    //設定された弾を発生させる
    void DoLongAttack() {
        // Fires a ranged attack after the wind-up delay set in DoChangeMoveType. The attack
        // collider is switched on for 0.15 seconds; for shots, its sprite and collider are hidden,
        // but HitAttack still sees it as active.
        if (!deadFlg) {
            //攻撃モーションのコライダーを透明にし、当たり判定を無効化する
            if (attackCollider.GetComponent<SpriteRenderer>() != null) {
                attackCollider.GetComponent<SpriteRenderer>().enabled = false;
                attackCollider.GetComponent<Collider2D>().enabled = false;
            }
            attackCollider.SetActive(true);

            //攻撃モーションのコライダーを0.15f後に消す
            Invoke("OffAttackCollider", 0.15f);

            float moveTypeAnotherKeisuu = 0f;
            GameObject shotObj = null;
            // shotBojNum picks one of three prefabs. Any other value leaves shotObj null.
            switch (shotBojNum) {
                case 0:
                shotObj = enemyShotObj;

                    break;

                case 1:
                shotObj = enemyShotObj2;
                break;
            case 2:
                shotObj = enemyShotObj3;

                break;
            }







            //回復行動の場合回復エフェクトを発生させる
            if (healFlg == true) {
                    // The effect height uses EnemyDatas column 10 in hundredths, scaled by enemy
                    // size.
                    Vector3 effStartPos = new Vector3 (GetComponent<SpriteRenderer> ().bounds.center.x + moveTypeAnotherKeisuu, GetComponent<SpriteRenderer> ().bounds.center.y + EnemyData.EnemyDatas [enemyID, 10] / 100.0f * enemyScal, transform.position.z - 0.01f);
                    // Even when healing, the selected shot prefab's rotation is read, so that
                    // prefab must be assigned.
                    GameObject healEff=Instantiate (setting.healEff, effStartPos, shotObj.transform.rotation);


                    //回復する量を計算する
                    int recoverHP = (int)(maxHP * EnemyData.MoveData [moveType, 10] / 100.0f);
                    //回復処理の時
                    HP += recoverHP;
                    //回復量が最大HPを越えたら超えないようにする
                    if (HP > maxHP) {
                        // The heal is MoveData column 10 percent of max HP, capped at max; for
                        // example, 10 percent of 208 HP heals 20.
                        HP = maxHP;
                    }

                    hpBarSlider.value = HP;

                    //回復力を表示
                    GameObject recoverHPText = Instantiate (setting.battleViwe.recoverHPText, _transForm.position, _transForm.rotation);
                    recoverHPText.GetComponent<Text> ().text = recoverHP.ToString ();
                    recoverHPText.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0.5f);
                    recoverHPText.transform.parent = setting.damageCanvas.transform;
                    // The heal number is shown for 2 seconds.
                    Destroy (recoverHPText, 2f);


                } else {


                    Vector3 effStartPos = new Vector3 (GetComponent<SpriteRenderer> ().bounds.center.x + moveTypeAnotherKeisuu, GetComponent<SpriteRenderer> ().bounds.center.y + EnemyData.EnemyDatas [enemyID, 10] / 100.0f * enemyScal, transform.position.z - 0.01f);

                    GameObject eff=Instantiate (shotObj, effStartPos, shotObj.transform.rotation);
                    // The shot receives the battle context, the enemy's id and its attack power to
                    // deal player damage itself.
                    eff.GetComponent<EnemyShot> ().setting = setting;
                    eff.GetComponent<EnemyShot> ().EnemyID = enemyID;
                    eff.GetComponent<EnemyShot> ().atk = atk;
                    // MoveData column 10 is the shot speed in hundredths.
                    eff.GetComponent<EnemyShot> ().moveSpeed = EnemyData.MoveData [moveType, 10] / 100.0f;
                    //行動方法が追尾の場合は追尾フラグをオンにして移動を追尾弾に変える
                    if (EnemyData.MoveData [moveType, 0] == 10) {
                        // Rows whose column 0 is 10 fire homing shots.
                        eff.GetComponent<EnemyShot> ().hormingFlg = true;
                    }

                //チュートリアルが未表示の場合テキストを表示
                if (PlayerPrefs.GetInt ("TrainingTyutorealFlg14") == 0) {
                    // Tutorial text 14 appears until a PlayerPrefs flag records it.
                    setting.tyutorealControoler.CallShowText (14);
                }
            }



			//手持ちの武器がある場合は武器を持ち上げる
			if (shotWeaponShowFlg == true) {
				// Puts the weapon in the strike pose, drawn in front with sorting order 10.
				weapon.transform.localPosition = weaponPos [2];
				weapon.transform.localRotation = Quaternion.Euler (weaponRotate [2]);
				weaponSrite.sortingOrder = 10;

				animator.PlayInFixedTime ("AttackEnd", -1);
			}
		}
	}

	/// <summary>
	/// Ends a melee attack. It plays the recovery animation unless a parry or a forward launch
	/// already controls the pose.
	/// </summary>
	void OffAttackFlg(){
		attackFlg = false;
		//パリィ中、ボタバシ中ではない場合は攻撃終了モーションを行う
        if (!paryFlg && !ButtobasiFlg) {
            animator.PlayInFixedTime("AttackEnd", -1);
        }
    }

	/// <summary>
	/// Ends a ranged attack without a recovery animation.
	/// </summary>
	void OffLongAttackFlg(){
		attackFlg = false;
	}
		
	/// <summary>
	/// Settles a contact 0.01 seconds after it happened, in priority order: a skill-moving player
	/// knocks the enemy back, a skill-using player damages it, and otherwise the enemy may hurt a
	/// player who is not charging. Attack buffs block the first two cases.
	/// </summary>
	void HitAttack(){
        //スキル移動中で吹き飛ばしが有効で攻撃バフがない時
        if (setting.playerScript.skillMoveFlg == true && HitBackKeisuu > 0 && attackBairitu == 0) {
			// The player's skill movement damages a knockable, unbuffed enemy.
			HitDamage (0, 1f, 1f, false, false, -1, -1, false);
		}
		//スキル攻撃中の場合
		else if (setting.playerScript.skillDoFlg == true && attackBairitu == 0) {
			// 0.5 is passed as damageKeisuu to GetDamage for this hit.
			HitDamage (0.5f, 1f, 1f, false, false, -1, -1, false);
		}
		//チャージ攻撃中以外の場合、または攻撃バフがある時
		else if (((setting.actionControoler.chageTime <= 0 && setting.playerScript.chageAttackFlg == false)) || attackBairitu > 0) {
			//攻撃が当たる状態かどうか
			bool kiken = false;
			//空中の敵の場合
			if (kinematicFlg == true) {
				// Floating enemies hurt on any contact; ground enemies only while their attack
				// collider is active.
				kiken = true;
			} else {
				//攻撃用の当たり判定が存在している場合
				if (attackCollider.activeSelf == true) {
					kiken = true;

				}
			}


			if (kiken == true) {
				//やられた時にプレイヤーを強くやられた状態にするためのフラグ
				bool damageFlg = false;
				//強い攻撃を食らった時強くやられたようにする
				if (AttackBackKeisuuX <= -150 || attackBairitu > 0) {
					// Knockback of -150 or stronger, or any buff, makes the player take the heavy
					// hit.
					damageFlg = true;
				}
				//攻撃音を鳴らす
				setting.soundController.SoundPlay(15);

				//攻撃バフがついている場合は倍率分強く吹き飛ばされるようにする
				setting.playerScript.body2d.velocity = new Vector2 (AttackBackKeisuuX * (1f + attackBairitu) / 125.0f, AttackBackKeisuuY * (1f + attackBairitu) / 100.0f);
				attackFlg = false;
				// Player damage is atk scaled by (1 + attackBairitu) and truncated.
				setting.playerScript.HitDamage ((int)(atk * (1f  + attackBairitu)), damageFlg);
				// Landing a hit resets the parry count, so the next parry plays the first-parry
				// sound again.
				paryCount = 0;
				//相手側を数瞬停止させる
				body2d.velocity = new Vector2 (0.25f, 0);

				// DoMove holds the enemy still for 0.5 seconds after it hits the player.
				playerHitFlg = true;
				Invoke ("OffStopFlg", 0.5f);
			}
		}
	}

	/// <summary>
	/// Ends the pause that HitAttack starts.
	/// </summary>
	void OffStopFlg(){
		playerHitFlg = false;
	}


	//--------------------移動------------------------

	public void FoolDown(){
		// Public entry that makes a Dynamic enemy drop through: its collider becomes a trigger and
		// horizontal motion stops. Kinematic bodies are unaffected.
		if (body2d.bodyType == RigidbodyType2D.Dynamic) {
			foolDownFlg = true;
			addSpeeed = 0;

			body2d.velocity = new Vector2(0, body2d.velocity.y);
			gameObject.GetComponent<Collider2D> ().isTrigger = true;
		}
	}

	/// <summary>
	/// Applies the current row's movement for one frame, after CheckoMove has had a chance to
	/// switch rows. Parry and the post-hit pause leave velocity as it is.
	/// </summary>
	void DoMove(){
		//止まっていない場合
		if (stopFlg == false) {
			//行動変更条件チェック
			CheckoMove ();

			//パリィ中とプレイヤーに攻撃を当てた直後は動かない
			if (paryFlg == true || playerHitFlg == true) {
				
			} else {
				//敵の移動タイプに応じて移動する
				switch (EnemyData.MoveData [moveType, 0]) {
				// Stands still but keeps falling.
				case 0:
					body2d.velocity = new Vector2 (0, body2d.velocity.y);
					break;
					
				// Walking and jumping types accelerate: addSpeeed goes 0.05, 0.1125, 0.19 and so
				// on, passing 0.9 on the eighth frame. From then on, velocity is 0.9 times speed;
				// for example, speed -0.5 gives -0.45.
				case 1:
					addSpeeed += addSpeeed * 0.25f + 0.05f;
					body2d.velocity = new Vector2 (Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
					break;

				case 2:
					addSpeeed += addSpeeed * 0.25f + 0.05f;
					body2d.velocity = new Vector2 (Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
					break;

				case 3:
					addSpeeed += addSpeeed * 0.25f + 0.05f;
					body2d.velocity = new Vector2 (Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
					break;

				case 4:
					addSpeeed += addSpeeed * 0.25f + 0.05f;
					body2d.velocity = new Vector2 (Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
					break;

				// Move type 5 aims at a point offset from the player by MoveData column 9 in
				// hundredths. While the enemy is right of that point, it takes the player's
				// current speed.
				case 5:
					//目標の座標より自分が右側にいる場合
					if (setting.playerObj.position.x + EnemyData.MoveData [moveType, 9] / 100f < _transForm.position.x) {
						//スピードを取得
						speed = setting.playerScript.nowSpeed;
					}

					var aimV = new Vector3 (setting.playerObj.position.x + EnemyData.MoveData [moveType, 9] / 100f, _transForm.position.y, _transForm.position.z);
					// The aim point is at the enemy's own height and depth, so the direction is
					// horizontal and velocity is plus or minus speed on x.
					var sa = (Vector2)(aimV - transform.position).normalized;
					body2d.velocity = new Vector2 (sa.x * speed, sa.y * speed);
					break;
				// Keeps pace with the player's current speed.
				case 6:

					//スピードを取得
					speed = setting.playerScript.nowSpeed;
					body2d.velocity = new Vector2 (speed, body2d.velocity.y);
					break;

				// Move type 7 is a wave: constant horizontal speed and vertical speed cos(phase)
				// times MoveData column 10 percent. For example, 50 swings between plus and minus
				// 0.5 every pi seconds.
				case 7:
					dakouMoveAddTime += Time.deltaTime * 2f;
					float posY = Mathf.Cos (dakouMoveAddTime) * EnemyData.MoveData [moveType, 10] * 0.01f;
					body2d.velocity = new Vector2 (speed, posY);
					break;
				// Move type 8 homes on the player until the player is more than 0.6 right of it,
				// then switches to row 0 of MoveData.
				case 8:
					if (setting.playerObj.position.x > _transForm.position.x + 0.6f) {
						moveType = 0;
						DoChangeMoveType ();
					} else {
						var aimV2 = new Vector3 (setting.playerObj.position.x+0.1f, setting.playerObj.position.y, setting.playerObj.position.z);
						var sa2 = (Vector2)(aimV2 - transform.position).normalized;
						body2d.velocity = new Vector2 (sa2.x * speed, sa2.y * speed);
					}
					break;
				// Move type 15 combines sine on x, scaled by speed, and cosine on y, giving a
				// loop.
				case 15:
					dakouMoveAddTime += Time.deltaTime * 2f;
					float posY2 = Mathf.Cos (dakouMoveAddTime) * EnemyData.MoveData [moveType, 10] * 0.01f;
					float posX2 = Mathf.Sin (dakouMoveAddTime) * EnemyData.MoveData [moveType, 10] * 0.01f;
					body2d.velocity = new Vector2 (speed*posX2, posY2);
					break;
				// Move type 16 sways sideways in place with amplitude MoveData column 10 percent.
				case 16:
					dakouMoveAddTime += Time.deltaTime * 2f;
					float posX = Mathf.Sin (dakouMoveAddTime) * EnemyData.MoveData [moveType, 10] * 0.01f;
					body2d.velocity = new Vector2 (posX, 0);
					break;

				// Move type 18 flies left at MoveData column 9 percent while closing on the
				// player's height at column 10 percent.
				case 18:

					var aimV18 = new Vector3 (setting.playerObj.position.x+0.1f, setting.playerObj.position.y, setting.playerObj.position.z);
					var sa18 = (Vector2)(aimV18 - transform.position).normalized;
					body2d.velocity = new Vector2 (-1*EnemyData.MoveData [moveType, 9] * 0.01f , sa18.y * EnemyData.MoveData [moveType, 10] * 0.01f);
					break;
				}
			}
		}
	}
	
	//条件を満たした場合新しいタイプの行動パターンに変更する
	void CheckoMove(){
		// MoveData column 1 is the condition for leaving the row, and column 2 its parameter. 0
		// never leaves here, 6 leaves only on hits, and any value without a case re-rolls every
		// frame.
		switch (EnemyData.MoveData [moveType, 1]) {
		case 0:
			break;
		case 1:
			// Leaves when the player is within column 2 hundredths ahead, or anywhere behind; for
			// example, 150 means closer than 1.5.
			if (_transForm.position.x - setting.playerObj.position.x < EnemyData.MoveData [moveType, 2] * 0.01f) {
				GetNewMoveType ();
			}
			break;
		case 2:
			moveTypeChangeTime += Time.deltaTime;
			// Leaves after column 2 hundredths of a second; for example, 120 means 1.2 seconds.
			// The shared timer then restarts.
			if (moveTypeChangeTime > EnemyData.MoveData [moveType, 2] * 0.01f) {
				GetNewMoveType ();
				moveTypeChangeTime = 0;
			}
			break;
		case 3:
			// Leaves while either of the player's attack colliders is active.
			if (setting.playerScript.attackCollider[0].isActiveAndEnabled == true || setting.playerScript.attackCollider[1].isActiveAndEnabled == true) {
				GetNewMoveType ();
			}
			break;
		case 4:
			if (setting.playerScript.skillDoFlg == true) {
				GetNewMoveType ();
			}
			break;
		case 5:
			if (setting.playerScript.isGroundCheker.IsGround () == false) {
                    GetNewMoveType();
			}
			break;
		case 6:

			break;
        default:
            GetNewMoveType();
            break;
		}
	}
	
	//行動パターンを抽選して新しい行動パターンに決定する
	void GetNewMoveType(){
		// Weighted roll over up to three candidates: ids in columns 3, 5 and 7, weights in 4, 6
		// and 8, with -1 for an empty slot. For example, weights 30, 50 and 20 with roll 65 skip
		// the first (65 is not below 30) and take the second (65 is below 80). If the weights sum
		// below 100 and the roll is higher, the row stays.
		int yokuKeisan = 0;
		int hani = Random.Range (0, 100);
		
		
		for (int i = 0; i < 3; i++) {
			//0~2まで3種類の候補を順に確認する
			//候補のIDが存在する場合は確率を加算し、抽選に当たった行動パターンに変更する
			if (EnemyData.MoveData [moveType, (i * 2) + 3] != - 1) {
				yokuKeisan += EnemyData.MoveData [moveType, (i * 2) + 4];
				if (hani < yokuKeisan) {
					// The switch happens before DoChangeMoveType, and the loop breaks so the new
					// row's columns are not read.
					moveType = EnemyData.MoveData [moveType, (i * 2) + 3];
					DoChangeMoveType ();
					break;
				}
			}
		}
	}
	
	
	//移動タイプを変更する
	void DoChangeMoveType(){
		//移動スピードをデフォルトにする
		speed = defaltSpeed;
		//モンスター画像の方向を初期化する
		GetComponent<SpriteRenderer> ().flipX = defaltFlepFlg;
		// Resets speed, facing, animator speed, armor and heal to the defaults before the new
		// row's case runs, so nothing carries over from the last row.
		animator.speed = 1;
		
		//スーパーアーマーフラグを初期化
		superArmerFlg = false;
		//回復フラグを初期化
		healFlg = false;
		
		//行動パターンがノックバック耐性を持っている場合はtrue
		if (EnemyData.MoveData [moveType, 11] == 1) {
			// MoveData column 11 = 1 gives the row super armor; case 19 reads the same column as a
			// buff percentage.
			superArmerFlg = true;
		}
		
		//移動タイプリストを参照してエネミーの行動を決める
		switch (EnemyData.MoveData [moveType, 0]) {
            //停止状態の場合アニメーションを停止し、速度を0にする
		case 0:
			// Row type 0 idles completely, both axes set to 0.
			animator.SetInteger ("AnimState", 0);
			animator.PlayInFixedTime ("Idol", -1);
			body2d.velocity = new Vector2 (0, 0);
			break;
            //通常移動の場合アニメーションを左移動状態にして速度を設定する
		case 1:
			animator.SetInteger ("AnimState", 1);
			animator.PlayInFixedTime ("Walk", -1);
			// Walk speed and animation speed both follow column 9 percent; for example, 150 walks
			// 1.5 times as fast.
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 9] / 100.0f);
			//移動速度が速くなるとアニメーションが速くなる
			animator.speed = EnemyData.MoveData [moveType, 9] / 100f;
			break;
			//普通の移動の場合アニメーションを右移動状態にして速度を設定する
		case 2:
			animator.SetInteger ("AnimState", 1);
			animator.PlayInFixedTime ("Walk", -1);
			// Row type 2 walks the other way; a nonzero column 10 also flips the sprite.
			if (EnemyData.MoveData [moveType, 10] != 0) {
				GetComponent<SpriteRenderer> ().flipX = !defaltFlepFlg;
			}
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 9] / 100.0f);
			speed = speed * -1;
			animator.speed = EnemyData.MoveData [moveType, 9] / 100f;
			break;
			//跳躍移動の場合アニメーションをジャンプ状態にして速度を設定する
		case 3:
			animator.PlayInFixedTime ("Jump", -1);
			// Jump rows take horizontal speed from column 10 percent and launch speed from column
			// 9 hundredths; for example, 200 gives upward 2.
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 10] / 100.0f);
			body2d.velocity = new Vector2 (speed, EnemyData.MoveData [moveType, 9] / 100.0f);
			break;
			
			//逆方向の跳躍移動の場合アニメーションをジャンプ状態にして速度を設定する
		case 4:
			animator.PlayInFixedTime ("Jump", -1);
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 10] / 100.0f);
			speed = speed * -1;
			body2d.velocity = new Vector2 (speed, EnemyData.MoveData [moveType, 9] / 100.0f);
			break;
			
			//追尾の場合速度を高くする
		case 5:
			// Homing sets a fixed speed of 2, which DoMove may replace with the player's speed.
			speed = 2f;
			break;
			
		case 6:
			speed = setting.playerScript.nowSpeed;
			// Row type 6 adds a vertical kick of column 9 hundredths and otherwise tracks the
			// player's speed.
			body2d.velocity = new Vector2 (body2d.velocity.x, EnemyData.MoveData [moveType, 9] / 100.0f);
			break;
		case 7:
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 9] / 100.0f);
			break;
			
		case 8:
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 9] / 100.0f) * -1;
			break;
			
			//遠距離攻撃
		case 9:
			//プレイヤーの座標よりも右側の場合
			if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x) {
				// Ranged rows act only when the player is at or left of the enemy; otherwise the
				// row starts with no attack.
				shotBojNum = 0;

				attackBairitu = 0;
				//アニメーションを長距離攻撃の状態にする
				animator.SetInteger ("AnimState", 0);
				animator.PlayInFixedTime ("LongAttack", -1);

				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

				//攻撃フラグを立てて攻撃を発生させる
				attackFlg = true;
				CancelInvoke ("OffLongAttackFlg");
				// The wind-up lasts column 9 hundredths of a second. The attack flag ends and the
				// shot fires at that moment, and the white flash starts 0.1 seconds before; for
				// example, 80 fires at 0.8 seconds with the flash at 0.7.
				Invoke ("OffLongAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
				Invoke ("DoLongAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
				CancelInvoke ("StartColorChange");
				Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);
			}
			break;
		case 10:
			//プレイヤーの座標よりも右側の場合
			if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x) {
				shotBojNum = 0;

				attackBairitu = 0;
				//アニメーションを長距離攻撃の状態にする
				animator.SetInteger ("AnimState", 0);
				animator.PlayInFixedTime ("LongAttack", -1);

				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

				//攻撃フラグを立てて攻撃を発生させる
				attackFlg = true;
				CancelInvoke ("OffLongAttackFlg");
				Invoke ("OffLongAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
				Invoke ("DoLongAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
				CancelInvoke ("StartColorChange");
				Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);
			}
			break;
			//近距離物理攻撃
		case 11:
			// Row type 11 is melee. The hit lands after column 9 hundredths of a second while the
			// enemy lunges at column 10 percent speed, and the flash leads by 0.15 seconds.
			animator.SetInteger ("AnimState", 0);

			attackBairitu = 0;
			//攻撃用のアニメーションをモーションを取るタイプに応じて開始する
			if (attackAnimationFlg == true) {
				animator.PlayInFixedTime ("Attack", -1);
			} else {
				animator.PlayInFixedTime ("AttackStart", -1);
			}
			setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

			// Shows the weapon in the wind-up pose; spear users keep their own sorting order.
			if (weapon != null) {
				weapon.SetActive (true);
				weapon.transform.localPosition = weaponPos [1];
				weapon.transform.localRotation = Quaternion.Euler (weaponRotate [1]);
				if (spiarFlg == false) {
					weaponSrite.sortingOrder = 8;
				}
			}

			//攻撃フラグをオンにして攻撃終了モーションにする
			attackFlg = true;
			CancelInvoke ("OffAttackFlg");
			Invoke ("OffAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
			Invoke ("DoNearAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 10] / 100.0f);
			body2d.velocity = new Vector2 (speed, body2d.velocity.y);
			CancelInvoke ("StartColorChange");
			Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.15f);

            //チュートリアル8を表示済みで11が未表示の場合テキストを表示
            if (PlayerPrefs.GetInt("TrainingTyutorealFlg11") == 0 && PlayerPrefs.GetInt("TrainingTyutorealFlg8") != 0) {
                // Tutorial 11 shows only after tutorial 8 has been shown.
                setting.tyutorealControoler.CallShowText(11);
            }
            break;
		case 12:
			animator.PlayInFixedTime ("Jump", -1);
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 10] / 100.0f);
			speed = speed * -1;
			body2d.velocity = new Vector2 (speed, EnemyData.MoveData [moveType, 9] / 100.0f);

			// Row type 12 jumps backward and faces the other way.
			GetComponent<SpriteRenderer> ().flipX = !defaltFlepFlg;
			break;
		// Row type 13 keeps its collider active from column 9 to column 10 hundredths of a second,
		// when both EndJyoutyuuCollider and OffAttackFlg run.
		case 13:
			animator.SetInteger ("AnimState", 0);

			attackBairitu = 0;

			//攻撃用のアニメーションをモーションを取るタイプに応じて開始する
			if (attackAnimationFlg == true) {
				animator.PlayInFixedTime ("Attack", -1);
			} else {
				animator.PlayInFixedTime ("AttackStart", -1);
			}

			if (weapon != null) {
				weapon.SetActive (true);
				weapon.transform.localPosition = weaponPos [1];
				weapon.transform.localRotation = Quaternion.Euler (weaponRotate [1]);
				weaponSrite.sortingOrder = 8;
			}


			//攻撃フラグをオンにして攻撃終了モーションにする
			attackFlg = true;
			CancelInvoke ("StartColorChange");
			Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);
			CancelInvoke ("OffAttackFlg");
			Invoke ("OffAttackFlg", EnemyData.MoveData [moveType, 10] * 0.01f);
			CancelInvoke ("EndJyoutyuuCollider");
			Invoke ("EndJyoutyuuCollider", EnemyData.MoveData [moveType, 10] * 0.01f);
			Invoke ("DoJyuoutyuuAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
			break;
		case 14:
			//プレイヤーの座標よりも右側の場合
			if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x) {
				// Row type 14 fires like the ranged rows but ends through OffAttackFlg, which
				// plays the recovery animation.
				shotBojNum = 0;

				attackBairitu = 0;
				//アニメーションを攻撃開始の状態にする
				animator.SetInteger ("AnimState", 0);
				animator.PlayInFixedTime ("AttackStart", -1);

				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

				//攻撃フラグを立てて攻撃を発生させる
				attackFlg = true;
				CancelInvoke ("OffAttackFlg");
				Invoke ("OffAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
				Invoke ("DoLongAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
				CancelInvoke ("StartColorChange");
				Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);

				//手持ちの武器がある場合は武器を表示する
				if (shotWeaponShowFlg == true) {
					//武器を見せる場合
					if (dontShowSkillWeaponFlg == false && enemyID != 91) {
						// The weapon stays hidden when dontShowSkillWeaponFlg is set or enemyID is
						// 91, though it is still posed.
						weapon.SetActive (true);
					}

					weapon.transform.localPosition = weaponPos [1];
					weapon.transform.localRotation = Quaternion.Euler (weaponRotate [1]);
					if (spiarFlg == false) {
						weaponSrite.sortingOrder = 8;
					}
				}
			}
			break;
		case 15:
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 9] / 100.0f);
			break;
		case 16:
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 9] / 100.0f);
			break;
		case 17:
			//プレイヤーの座標よりも右側の場合
			if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x) {
				// Row type 17 fires enemyShotObj2. Enemies holding a weapon use the AttackStart
				// animation, others LongAttack.
				shotBojNum = 1;

				attackBairitu = 0;
		
				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

				//攻撃フラグを立てて攻撃を発生させる
				attackFlg = true;
				CancelInvoke ("OffLongAttackFlg");
				Invoke ("OffLongAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
				Invoke ("DoLongAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
				CancelInvoke ("StartColorChange");
				Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);

				//手持ちの武器がある場合は武器を表示する
				if (shotWeaponShowFlg == true) {
					//武器を見せる場合
					if (dontShowSkillWeaponFlg == false) {
						weapon.SetActive (true);
					}

					weapon.transform.localPosition = weaponPos [1];
					weapon.transform.localRotation = Quaternion.Euler (weaponRotate [1]);
					if (spiarFlg == false) {
						weaponSrite.sortingOrder = 8;
					}

                    animator.SetInteger("AnimState", 0);
                    animator.PlayInFixedTime("AttackStart", -1);
                } else {
                    animator.SetInteger("AnimState", 0);
                    animator.PlayInFixedTime("LongAttack", -1);
                }
            }
            break;

		// Row type 18 sets nothing on entry; DoMove drives it.
		case 18:
			
			break;

		// Row type 19 is a buffed melee attack. It always has super armor, and after the usual
		// reset, attackBairitu becomes column 11 percent; for example, 50 makes player damage atk
		// * 1.5 and prevents parries.
		case 19:
			animator.SetInteger ("AnimState", 0);

			attackBairitu = 0;
			//攻撃用のアニメーションをモーションを取るタイプに応じて開始する
			if (attackAnimationFlg == true) {
				animator.PlayInFixedTime ("Attack", -1);
			} else {
				animator.PlayInFixedTime ("AttackStart", -1);
			}
			setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

			if (weapon != null) {
				weapon.SetActive (true);
				weapon.transform.localPosition = weaponPos [1];
				weapon.transform.localRotation = Quaternion.Euler (weaponRotate [1]);
				if (spiarFlg == false) {
					weaponSrite.sortingOrder = 8;
				}
			}

			//攻撃フラグをオンにして攻撃終了モーションにする
			attackFlg = true;
			CancelInvoke ("OffAttackFlg");
			Invoke ("OffAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
			Invoke ("DoNearAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
			speed = defaltSpeed * (EnemyData.MoveData [moveType, 10] / 100.0f);
			body2d.velocity = new Vector2 (speed, body2d.velocity.y);
			CancelInvoke ("StartColorChange");
			Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.15f);

			//チュートリアルが未表示の場合テキストを表示
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg20") == 0) {
				setting.tyutorealControoler.CallShowText (20);
			}
			//スーパーアーマーフラグを有効化
			superArmerFlg = true;
			attackBairitu = EnemyData.MoveData [moveType, 11] * 0.01f;
			break;
		case 20:
			//プレイヤーの座標よりも右側の場合
			if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x) {
				// Row type 20 fires enemyShotObj3 and removes the attack collider and mark at
				// once, cancelling any pending removal.
				shotBojNum = 2;

				attackBairitu = 0;

				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

				//攻撃フラグを立てて攻撃を発生させる
				attackFlg = true;
				CancelInvoke ("OffLongAttackFlg");
				Invoke ("OffLongAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
				Invoke ("DoLongAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
				OffAttackCollider ();
				CancelInvoke ("OffAttackCollider");
				CancelInvoke ("StartColorChange");
				Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);

				//手持ちの武器がある場合は武器を表示する
				if (shotWeaponShowFlg == true) {
					//武器を見せる場合
					if (dontShowSkillWeaponFlg == false) {
						weapon.SetActive (true);
					}
					
					weapon.transform.localPosition = weaponPos [1];
					weapon.transform.localRotation = Quaternion.Euler (weaponRotate [1]);
					if (spiarFlg == false) {
						weaponSrite.sortingOrder = 8;
					}



                    animator.SetInteger("AnimState", 0);
                    animator.PlayInFixedTime("AttackStart", -1);
                } else {
                    animator.SetInteger("AnimState", 0);
                    animator.PlayInFixedTime("LongAttack", -1);
                }
            }
            break;

		case 21:
			//プレイヤーの座標よりも右側の場合
			if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x) {
				// Row type 21 goes through DoLongAttack with healFlg set, so it heals instead of
				// firing.
				attackBairitu = 0;
				//アニメーションを長距離攻撃の状態にする
				animator.SetInteger ("AnimState", 0);
				animator.PlayInFixedTime ("LongAttack", -1);

				setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 0, false, name);

				//攻撃フラグを立てて攻撃を発生させる
				attackFlg = true;
				CancelInvoke ("OffLongAttackFlg");
				Invoke ("OffLongAttackFlg", EnemyData.MoveData [moveType, 9] * 0.01f);
				Invoke ("DoLongAttack", EnemyData.MoveData [moveType, 9] * 0.01f);
				CancelInvoke ("StartColorChange");
				Invoke ("StartColorChange", EnemyData.MoveData [moveType, 9] * 0.01f - 0.1f);
				healFlg = true;
			}
			break;
		}
	}
	
	/// <summary>
	/// Flashes the enemy white for 0.1 seconds before an attack lands and places a marker above the
	/// HP bar point. A buffed enemy uses the InstangeObj8 object; others use the InstangeObj7
	/// object kept in attackMark for OffAttackCollider.
	/// </summary>
	void StartColorChange(){
		colorChange._ColorB = 1;
		colorChange._ColorR = 1;
		colorChange._ColorG = 1;
		Invoke ("OffChangeColor",0.1f);

		//攻撃バフがある場合
		if (attackBairitu > 0) {
			Vector3 effStartPos = new Vector3 (HPBarPoint.position.x, HPBarPoint.position.y + 0.07f, HPBarPoint.position.z);
			GameObject atkUp = setting.Pool.InstangeObj8 (effStartPos, gameObject.transform.rotation);
			atkUp.transform.parent = _transForm;
		} else {
			Vector3 effStartPos = new Vector3 (HPBarPoint.position.x, HPBarPoint.position.y + 0.07f, HPBarPoint.position.z);
			attackMark = setting.Pool.InstangeObj7 (effStartPos, gameObject.transform.rotation);
			attackMark.transform.parent = _transForm;
		}
	}
	
	/// <summary>
	/// Makes the melee hitbox visible and active for 0.15 seconds and moves the weapon to the
	/// strike pose. Nothing happens if the enemy died during the wind-up.
	/// </summary>
	void DoNearAttack(){
		if (!deadFlg) {
            attackCollider.GetComponent<SpriteRenderer>().enabled = true;
            attackCollider.GetComponent<Collider2D>().enabled = true;
            attackCollider.SetActive(true);
            Invoke("OffAttackCollider", 0.15f);
            if (weapon != null) {
                weapon.transform.localPosition = weaponPos[2];
                weapon.transform.localRotation = Quaternion.Euler(weaponRotate[2]);
                weaponSrite.sortingOrder = 10;
            }
        }
    }
    
    /// <summary>
    /// Ends the white flash started by StartColorChange.
    /// </summary>
    void OffChangeColor() {
        colorChange._ColorB = 0;
        colorChange._ColorR = 0;
        colorChange._ColorG = 0;
    }
    
    /// <summary>
    /// Switches on the collider that stays active until EndJyoutyuuCollider runs.
    /// </summary>
    void DoJyuoutyuuAttack() {
        if (!deadFlg) {
            attackCollider.SetActive(true);
        }
    }
    
    void EndJyoutyuuCollider() {
        attackCollider.SetActive(false);
    }
    
    /// <summary>
    /// Removes the hitbox, the weapon and the attack marker together. The marker goes back through
    /// ObjDestroy7.
    /// </summary>
    void OffAttackCollider() {
        attackCollider.SetActive(false);
        if (weapon != null) {
            weapon.SetActive(false);
        }
        if (attackMark != null) {
            setting.Pool.ObjDestroy7(attackMark);
        }
    }

	//ボタバシで画面手前に吹き飛ばして死亡させる
	void DoButtoBasi0(){
		// Forward launch that kills: it runs once, is drawn 10 sorting orders in front, and
		// TweenScale grows the enemy 15 times over 0.3 seconds.
		if (ButtobasiFlg == false) {
			setting.soundController.SoundPlay (87);
			ButtobasiFlg = true;
			animator.PlayInFixedTime ("Buttobasi", -1);

			SpriteRenderer sprit = GetComponent<SpriteRenderer> ();
			sprit.sortingOrder = sprit.sortingOrder + 10;

			GetComponent<TweenScale> ().duration = 0.3f;
			GetComponent<TweenScale> ().to *= 15;
			GetComponent<TweenScale> ().PlayForward ();

			GetComponent<Collider2D> ().enabled = false;
			// The collider is disabled first, then DoDead runs; Update then skips the normal Dead
			// animation because ButtobasiFlg is set.
			DoDead ();
		}

	}
	/// <summary>
	/// Picks one of the two throws with equal odds.
	/// </summary>
	void DoButtoBasi(){
		//50%の確率でどちらのボタバシを行うかを抽選する。
		if (Random.Range (0, 2)== 0) {
			DoButtoBasi0 ();
		} else {
			DoButtoBasi1 ();
		}
	}

	//怪力時の横への吹き飛ばし
	void DoButtoBasi1(){
		// Throws the enemy sideways at (6, 2) for 1 second, tagged Buttobasi on layer 24 with a
		// trigger collider, so other enemies it touches take a Buttobasi hit.
		hitDamageFlg = true;
		CancelInvoke ("EndYokoButtobasi");
		Invoke ("EndYokoButtobasi", 1f);

		body2d.velocity = new Vector2 (0f,0f);
		if (kinematicFlg == true) {
			// A floating enemy stays Dynamic for the throw: pending restores are cancelled and
			// OffHitDamage is pushed back to 3 seconds.
			CancelInvoke ("OffHitDamage");
			CancelInvoke ("SetKinematick");
			Invoke ("OffHitDamage", 3f);
			body2d.bodyType = RigidbodyType2D.Dynamic;
			body2d.velocity = new Vector2(6f,2f);
		} else {
			body2d.velocity = new Vector2 (6f,2f);
		}

		YokoButtobasiFlg = true;
		animator.PlayInFixedTime ("Buttobasi", -1);

		gameObject.layer = 24;
		gameObject.tag = "Buttobasi";

		GetComponent<Collider2D> ().isTrigger = true;
	}

	//怪力時の死亡
	public void ButtoBasiDead(){
		// Public; a strong upward force with gravity 5 throws the body up and drops it quickly.
		body2d.AddForce (new Vector2 (5f, 475f));
		body2d.gravityScale = 5;
	}



	/// <summary>
	/// Returns true with 10 percent odds.
	/// </summary>
	bool CheckButtobasi(){
		//10%の確率でボタバシを行うか
		int hani = Random.Range (0, 100);
		if (hani < 10) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// A sideways-thrown enemy that leaves the screen ends its throw as if it had hit a Block.
	/// </summary>
	void OnBecameInvisible(){
		if (YokoButtobasiFlg == true) {
			ButtobasuRebarse ();
		}
	}

	/// <summary>
	/// Ends the sideways throw with impact damage from GetState.GetDamage against defence, at least
	/// 1. The enemy bounces back at (-1.2, 2) as a solid Enemy again, or dies.
	/// </summary>
	void ButtobasuRebarse(){
		paryFlg = false;

		int damage = GetState.GetDamage (0f, false, 0, 0, def);
		if (damage < 1) {
			damage = 1;
		}
		
		HP -= damage;
		
		if (HP <= 0) {
			DoDead ();
		} else {
			// A survivor returns to layer 9 after the throw's layer 24.
			gameObject.layer = 9;
		}
		
		//Hpバーを更新してエネミーの高さを使ってダメージを表示する座標を取得
		hpBarSlider.value = HP;
		Vector2 damageStartPos = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y + EnemyData.EnemyDatas [enemyID, 11] / 100f);
		
		//アイコンを表示
		GameObject attackEff1 = setting.Pool.InstangeObj2 (damageStartPos, gameObject.transform.rotation);
		
		//ダメージを表示
		GameObject damageText=setting.Pool.InstangeObj1 (damageStartPos, gameObject.transform.rotation);
		damageText.GetComponent<Text>().text=damage.ToString();
		damageText.GetComponent<Rigidbody2D> ().velocity = new Vector2(0, 1.5f);

		float damageScal = 1f;
		damageText.transform.localScale = new Vector3 (0.0035f * damageScal, 0.0035f * damageScal, 0.0035f * damageScal);
		damageText.GetComponent<Text> ().color = setting.battleViwe.damageTextColor [0];

		damageText.transform.parent=setting.damageCanvas.transform;

		body2d.velocity = new Vector2 (-1.2f, 2f);
		// The tag and a solid collider are restored here whether or not DoDead ran just before.
		gameObject.tag = "Enemy";
		GetComponent<Collider2D> ().isTrigger = false;
	}

	/// <summary>
	/// Clears the hurt, throw and parry flags 1 second after a sideways throw.
	/// </summary>
	void EndYokoButtobasi(){
		hitDamageFlg = false;
		YokoButtobasiFlg = false;
		paryFlg = false;
	}

	//固有モブネーム
	string GetName(){
		// Battle-zone enemies are named by the current battle rank. Others get a random name from
		// the list chosen by EnemyDatas column 18, the same column GetShawtID uses.
		string name=string.Empty;
        if (battleZoneEnemyFlg) {
            name = EnemyData.RankerName[GlobalParam.battleRank];
        } else {
            if (EnemyData.EnemyDatas[enemyID, 18] == 1) {
                name = UnitNameData.MensNameJp[Random.Range(0, UnitNameData.MensNameJp.GetLength(0))];
            } else {
                name = UnitNameData.WomansNameJp[Random.Range(0, UnitNameData.WomansNameJp.GetLength(0))];
            }
        }
		return name;
	}

	//後ろにずれた時の入れ替わり処理
	void BackPositonMove(){
		// Jumps a battle-zone enemy forward over the player at (3.5, 3) on layer 20 for 0.5
		// seconds. attackFlg blocks Update's movement until ColliderOn, and cancelling the
		// end-of-attack timers keeps them from clearing it early.
		gameObject.layer = 20;
		Invoke ("ColliderOn", 0.5f);
		animator.PlayInFixedTime ("Jump", -1);
		body2d.velocity = new Vector2 (3.5f, 3f);

		attackFlg = true;
		CancelInvoke ("OffAttackFlg");
		CancelInvoke ("OffLongAttackFlg");
	}

	//入れ替わり終了
	void ColliderOn(){
		// Returns the enemy to layer 9 and lets movement resume.
		gameObject.layer = 9;
		attackFlg = false;
	}


	//エネミーのスペシャルスキルのクールタイムと発動条件をチェック
	IEnumerator CheckSPAttack() {
		// Runs for the enemy's lifetime in 0.1-second steps; WaitForSeconds uses scaled time, so
		// ticks slow while timeScale is 0.07. Cooldown counts only grounded, unparried, living
		// ticks, reaching RankerDatas column 2 tenths of a second; for example, 50 means 5
		// seconds.
		while (true) {
			if (isGroundCheker.IsGround () && paryFlg == false && HP > 0) {
				SPAttackTime += 0.1f;
				//クールタイム経過且つ条件を満たした場合
				if (fleezeFlg == false && attackFlg == false && SPAttackTime >= EnemyData.RankerDatas [GlobalParam.battleRank, 2] * 0.1f && setting.playerScript.NoDamageFlg == false) {
					bool SPStart = false;
					// RankerDatas column 3 selects a trigger condition with the same meanings as
					// CheckoMove, and column 4 is its parameter in hundredths.
					switch (EnemyData.RankerDatas [GlobalParam.battleRank, 3]) {
					case 0:
						break;

					case 1:
						if (_transForm.position.x - setting.playerObj.position.x < EnemyData.RankerDatas [GlobalParam.battleRank, 4] / 100f) {
							SPStart = true;
						}
						break;
					case 2:
						// Adds to the same timer CheckoMove's case 2 uses, so both advance it.
						moveTypeChangeTime += 0.1f;
						if (moveTypeChangeTime > EnemyData.RankerDatas [GlobalParam.battleRank, 4] / 100f) {
							SPStart = true;
							moveTypeChangeTime = 0;
						}
						break;
					case 3:
						if (setting.playerScript.attackCollider[0].isActiveAndEnabled == true || setting.playerScript.attackCollider[1].isActiveAndEnabled == true) {
							SPStart = true;
						}
						break;
					case 4:
						if (setting.playerScript.skillDoFlg == true) {
							SPStart = true;
						}
						break;
					case 5:
						if (setting.playerScript.isGroundCheker.IsGround () == false) {
							SPStart = true;
						}
						break;

					case 6:
						break;
					default:
						SPStart = true;
						break;
					}
					if (SPStart == true) {
						superArmerFlg = true;
						SPAttackTime = 0;

						// The slowdown starts here; StartSPAttack then enters the special row.
						Time.timeScale = 0.07f;


						setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 4, true, name);

						Vector2 effStartPos = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y);
						GameObject spAttackEffObj = Instantiate (SPAttackEff, effStartPos, SPAttackEff.transform.rotation);
						Destroy (spAttackEffObj, 1f);

						StartSPAttack ();
					}
				}
			}
			// Waits before the next check, whether or not a special attack started.
			yield return new WaitForSeconds (0.1f);
		}
	}

	/// <summary>
	/// Enters the rank's special row (RankerDatas column 5). DoChangeMoveType recomputes armor from
	/// that row and may reset attackBairitu, so the plus 1 is added afterwards; for example, a buff
	/// of 0 becomes 1, doubling player damage.
	/// </summary>
	void StartSPAttack () {
		Vector3 effStartPos = new Vector3 (HPBarPoint.position.x, HPBarPoint.position.y + 0.07f, HPBarPoint.position.z);

		GameObject atkUp = setting.Pool.InstangeObj8 (effStartPos, gameObject.transform.rotation);
		atkUp.transform.parent = _transForm;

		moveType = EnemyData.RankerDatas [GlobalParam.battleRank, 5];
		DoChangeMoveType ();
		attackBairitu += 1;

		setting.soundController.SoundPlay (85);
	}

	/// <summary>
	/// Public; setting fleezeFlg stops Update movement and special attacks while the victory pose
	/// and line play, and every pending attack step is cancelled.
	/// </summary>
	public void StartVictoryAnimation () {
		fleezeFlg = true;
		animator.PlayInFixedTime ("Victory", -1);
		setting.battleViwe.ShowShawtWindow (enemyID, shawtID, 6, true, name);

		//攻撃モーションを構成するメソッドを全てキャンセルして攻撃を行えなくする
		CancelInvoke ("DoLongAttack");
		CancelInvoke ("DoJyuoutyuuAttack");
		CancelInvoke ("OffAttackFlg");
		CancelInvoke ("OffLongAttackFlg");
		CancelInvoke ("DoNearAttack");
		CancelInvoke ("StartColorChange");

	}
}
