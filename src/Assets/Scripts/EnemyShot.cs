/*
 * A projectile fired by an enemy that moves itself, collides and can be knocked back at enemies.
 * Start fixes its lifetime, sets its first velocity (aimed at the player, weaving through the
 * DoDakou coroutine, or straight along x with an optional arc) and scales atk. OnTriggerEnter2D
 * then acts on the tag of whatever it touches. moveChangeFlg is the state that every part shares:
 * once set, the shot moves toward +x, damages enemies and cancels other shots, and it ignores the
 * player and the player's attacks. setting must be assigned before Start runs, because Start and
 * every hit handler read the player and helpers through it.
 */
using UnityEngine;
using System.Collections;

public class EnemyShot : MonoBehaviour {

	public SettingManerger setting;
	public int EnemyID;
	private Rigidbody2D body2d;
	public float moveSpeed;
	public bool hormingFlg=false;//ホーミング
	public bool noCounterFlg=false;//跳ね返し

	public int atk;
	public bool noFlipFlg=false; //跳ね返る時Flipしない
	public bool houbutusenFlg=false;//斜め回転飛んでいる道具用
	public bool DakouFlg=false;//蛇行
	public bool DontBreakFlg=false;//何でも壊さない
	public bool dontPlayerhitBreakFlg;//プレイヤーに当たっても壊れない

	//プレイヤーをふっとばす方向
	public Vector2 hitBackVector=new Vector2(0,0);
	public float atkBairitu;//攻撃力倍率

	public float destroyTime=5;
	 /// <summary>
	 /// Number of blocked player hits the shot absorbs before a plain hit can knock it back; each
	 /// absorbed hit takes one.
	 /// </summary>
	 public int HP=1;//弾を跳ね返す耐久値

	/// <summary>
	/// False while the shot belongs to the enemy; true once knocked back, which reverses its x
	/// direction and switches which collision tags it reacts to.
	/// </summary>
	public bool moveChangeFlg;//跳ね返した状態

	public bool dontChageAttackDestroyFlg;//チャージアタックで壊さない
	//蛇行
	private float dakouMoveAddTime=0;
 	/// <summary>
 	/// Amplitude of the cosine vertical speed used by DoDakou.
 	/// </summary>
 	public float dakouRange;
	// Use this for initialization
	void Start () {
		// The shot is scheduled for removal after destroyTime seconds even if it never hits
		// anything.
		Destroy(gameObject,destroyTime);
		body2d = GetComponent<Rigidbody2D>();
		
		if(hormingFlg==true){
			
			
			if(moveChangeFlg==false){
			// The target is sampled once here, so a homing shot flies in a fixed direction toward
			// where the player stood at spawn.
			Vector3 startPos = new Vector3 (setting.playerObj.transform.position.x, setting.playerObj.transform.position.y, setting.playerObj.transform.position.z);
			
			
			
			Vector2 toPlayer = startPos-transform.position;
			
			toPlayer = toPlayer.normalized;
			body2d.velocity = new Vector2(toPlayer.x*moveSpeed,toPlayer.y*moveSpeed);
			
			}else{
				Vector2 fromPlayer = transform.position-setting.playerObj.transform.position;
				fromPlayer = fromPlayer.normalized;
				body2d.velocity = new Vector2(fromPlayer.x*moveSpeed*-1,fromPlayer.y*moveSpeed);
			}
		}else if(DakouFlg==true){
			//蛇行
			StartCoroutine("DoDakou");
		}else{
			if(houbutusenFlg==true){
				// Positive when the shot spawns to the right of the player; for example distanceX
				// 4 doubles moveSpeed (4 + 4*4/4 = 8) and gives an upward speed of 8.
				float distanceX=transform.position.x-setting.playerObj.transform.position.x;
				moveSpeed=moveSpeed+(moveSpeed*distanceX/4);
				body2d.velocity=new Vector2(0,2*distanceX);
			}
		
				
			// The x speed is set here and the y speed is kept, so an arc set just above survives;
			// an unreflected shot moves toward -x.
			if(moveChangeFlg==false){
				body2d.velocity=new Vector2(moveSpeed*-1,body2d.velocity.y);
			}else{
				body2d.velocity=new Vector2(moveSpeed,body2d.velocity.y);
			}
				
			

		}

		if(atkBairitu>0){
			// For example atk 10 with atkBairitu 0.5 becomes 10 + 5 = 15.
			atk=atk+(int)(atk*atkBairitu);
		}
		// Takes off the percentage stored in that abirty entry, truncated; for example 15 with 20
		// becomes 15 - 3 = 12.
		atk-=(int)(atk*GlobalParam.abirty[36]/100f);
	}
	

	
	void OnTriggerEnter2D(Collider2D col){
	
		if (col.gameObject.tag == "playerAttack" && moveChangeFlg==false){
			bool chageAttackFlg=false;
			// A thrown weapon carries its own charge flag; any other player attack uses the
			// player's current flag.
			if(col.GetComponent<ThrowWeapon>()==null){
				chageAttackFlg=setting.playerScript.chageAttackFlg;
			}else{
				chageAttackFlg=col.GetComponent<ThrowWeapon>().chageAttackFlg;
			
			}

			
			// This check comes first, so a shot with dontChageAttackDestroyFlg only sparks and can
			// never be knocked back by a player attack.
			if((dontPlayerhitBreakFlg && chageAttackFlg==false)||dontChageAttackDestroyFlg){
				setting.Pool.InstangeObj5(transform.position, transform.rotation);//エフェクト
				setting.soundController.SoundPlay(11);


			}else if (HP<=0 || chageAttackFlg ||GlobalParam.ATKUP>0){
				if(noCounterFlg){
					ShotDestroy();
					setting.soundController.SoundPlay(13);
				}else{
					setting.soundController.SoundPlay(11);
					moveChangeFlg=true;
					
					// The collider is off for 0.1 s, then ColliderOn turns it back on, so contacts
					// right after the reversal are not handled.
					if(this.gameObject.GetComponent<Collider2D>()!=null){
						GetComponent<Collider2D>().enabled=false;
						Invoke("ColliderOn", 0.1f);
					}
					
					
					if(houbutusenFlg==true){
						body2d.velocity=new Vector2(moveSpeed/2,body2d.velocity.y*-0.5f);
					}else{
						body2d.velocity=new Vector2(moveSpeed*1.5f,body2d.velocity.y*-1);
					}
					
					
					if(this.gameObject.GetComponent<SpriteRenderer>()!=null){
						
						if(noFlipFlg==true){
							gameObject.transform.localScale = new Vector3 (1, 1, 1);

							gameObject.transform.rotation=Quaternion.Euler(new Vector3(0,0,-45));
						}else{
							GetComponent<SpriteRenderer>().flipX = !GetComponent<SpriteRenderer>().flipX;
						}
						
					}
				}
			}else {
				HP--;
				setting.Pool.InstangeObj5(transform.position, transform.rotation);//エフェクト
			}

		
		}else if(col.gameObject.tag=="PlayerSkill" && moveChangeFlg == false&&dontChageAttackDestroyFlg==false){
			ShotDestroy();
		}else if (col.gameObject.tag == "Player"&& moveChangeFlg ==false ) {
			// Contact with the player's body counts as a charge hit while the player's charge flag
			// is set or chageTime is still running.
			bool chageAttackFlg=false;
			if(col.GetComponent<ThrowWeapon>()==null){
				if(setting.playerScript.chageAttackFlg ||setting.actionControoler.chageTime>0){
					chageAttackFlg=true;
				}
				
			}else{
				chageAttackFlg=col.GetComponent<ThrowWeapon>().chageAttackFlg;
			}
			
			// A charge or invulnerable player clears the shot, unless it is marked to survive
			// charge attacks.
			if((chageAttackFlg || setting.playerScript.NoDamageFlg) && dontChageAttackDestroyFlg==false){
				ShotDestroy();
			}else{
				setting.soundController.SoundPlay(15);
				if(dontChageAttackDestroyFlg && GlobalParam.battleZoneFlg){
					setting.soundController.SoundPlay(83);
				}

				//ふっとばす
				if(hitBackVector.x!=0 ||hitBackVector.y!=0){
					// A hitBackVector set on this shot overrides the per-enemy knockback in
					// EnemyDatas columns 6 and 7; both are divided by 100.
					setting.playerObj.GetComponent<Rigidbody2D>().velocity=new Vector2(hitBackVector.x/100,hitBackVector.y/100);
				
				}else{
					setting.playerObj.GetComponent<Rigidbody2D>().velocity=new Vector2(EnemyData.EnemyDatas[EnemyID,6]/100, EnemyData.EnemyDatas[EnemyID,7]/100);

				}
				
				
				
				// Only a nonzero x in hitBackVector is reported to HitDamage as a knockback hit,
				// even when the EnemyDatas knockback was applied.
				bool hitBackFlg=false;
				if(hitBackVector.x!=0){
					hitBackFlg=true;
				}
				setting.playerScript.HitDamage(atk,hitBackFlg);
				//だめーじ
				if(dontPlayerhitBreakFlg==false){
					// Removed without the pooled effect that ShotDestroy would spawn.
					Destroy(gameObject);
				}

			}
		
		//ほかてき
		}else if (col.gameObject.tag == "Enemy"&& moveChangeFlg ==true ) {
			
			// Dead enemies are skipped, so a reflected shot passes through them and stays alive.
			if(col.gameObject.GetComponent<EnemyScript>().deadFlg==false){
				//消す
				
				
					col.gameObject.GetComponent<EnemyScript>().HitDamage(0,0.3f,0.3f,true,false,-1,-1,false);
					
				if(DontBreakFlg==false){
						Destroy(gameObject);
				}
			}
		//他弾
		}else if (col.gameObject.tag == "EnemyShot" && moveChangeFlg ==true) {
			
			// A reflected shot cancels only an unreflected one; each side respects its own
			// DontBreakFlg.
			if(col.gameObject.GetComponent<EnemyShot>().moveChangeFlg==false){
				if(col.gameObject.GetComponent<EnemyShot>().DontBreakFlg==false){
					Destroy(col.gameObject);
				}
				if(DontBreakFlg==false){
					ShotDestroy();
				}
			}
			
		
		//当たったら強く跳ね返る
		}else if (col.gameObject.tag == "ShotCounter" && moveChangeFlg==false) {
			setting.soundController.SoundPlay(11);
			moveChangeFlg=true;
			body2d.velocity=new Vector2(moveSpeed,body2d.velocity.y);
			// The clone count comes from the skill's data: a value of 30 in column 2 gives 3
			// clones.
			for(int i=0;i<col.gameObject.GetComponent<SkillObj>().skillData[col.gameObject.GetComponent<SkillObj>().skillIndex,2]/10;i++){
				InstanceCounterShot();
			}
		//壊れる
		}else if ((col.gameObject.tag == "ShotBlock" ||col.gameObject.tag == "HardShotBlock")){
			if(DontBreakFlg==false){
				ShotDestroy();
			}
		}else if (col.gameObject.tag == "Block"){
			if(DontBreakFlg==false){
				ShotDestroy();
			}
		}
	}

	/// <summary>
	/// Copies this already reflected shot with homing cleared, flipped sprite and random spread in
	/// both axes, and gives the copy 2.5 s to live.
	/// </summary>
	private void InstanceCounterShot() {

			
			GameObject weapon=Instantiate (gameObject, gameObject.transform.position, gameObject.transform.rotation);
			weapon.GetComponent<EnemyShot>().EnemyID=EnemyID;
			weapon.GetComponent<EnemyShot>().setting=setting;
			
			
			weapon.GetComponent<EnemyShot>().moveChangeFlg=true;
			weapon.GetComponent<EnemyShot>().hormingFlg=false;

			if(weapon.GetComponent<SpriteRenderer>()!=null){
				weapon.GetComponent<SpriteRenderer>().flipX=!GetComponent<SpriteRenderer>().flipX;
			}
			weapon.GetComponent<EnemyShot>().moveSpeed=moveSpeed;
			weapon.GetComponent<Rigidbody2D>().velocity=new Vector2(moveSpeed*-1+Random.Range(-0.1f,0.25f),Random.Range(-0.35f,0.35f));
			Destroy(weapon,2.5f);
			
	}
	
	void ColliderOn () {
		if(this.gameObject.GetComponent<Collider2D>()!=null){
			GetComponent<Collider2D>().enabled=true;
		}
	}
	
	/// <summary>
	/// Spawns the pooled hit effect at the shot's position before removing it.
	/// </summary>
	void ShotDestroy () {
			setting.Pool.InstangeObj5(transform.position, transform.rotation);//エフェクト
			Destroy(gameObject);
	}

	/// <summary>
	/// Every 0.1 s the phase grows by 0.5, so one full weave takes about 12.6 steps (about 1.26 s);
	/// with dakouRange 2 the first step gives cos(0.5)*2 ≈ 1.76. The x direction is read on every
	/// step, so a reflection reverses the weave too.
	/// </summary>
	private IEnumerator DoDakou()
	{
		while(true){
			
			//蛇行
			dakouMoveAddTime+=0.5f;
			float velocityY=Mathf.Cos(dakouMoveAddTime) * dakouRange;
			if(moveChangeFlg==false){
				body2d.velocity=new Vector2(moveSpeed*-1,velocityY);
			}else{
				body2d.velocity=new Vector2(moveSpeed,velocityY);
			}
			//動かして待つ
			yield return new WaitForSeconds(0.1f);
		}
	}
}
