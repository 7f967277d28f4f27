/*
 * Moves a thrown weapon right at a fixed speed and destroys it after a lifetime scaled by
 * GlobalParam.attackRage. The charged variant is faster, lives a little less per step and shows an
 * effect. Only normal throws react to triggers; charged ones expire purely on the timer. Hits on
 * enemy shots and unlisted tags spawn a pooled object before removal.
 */
using UnityEngine;

//武器が当たった時に破壊する
public class ThrowWeapon : MonoBehaviour {

	//当たり判定を行うためRigidbodyを取得
	public Rigidbody2D rigitBody;
    public SettingManerger setting;
    public bool chageAttackFlg;
    public GameObject chageAttackEff;
    public bool jumpFlg;
	void Start()
	{
        if (chageAttackFlg)
        {
            chageAttackEff.SetActive(true);
            rigitBody.velocity = new Vector2(4, 0);
            // With attackRage 3 this is 0.7 + 0.7 = 1.4 s; at 2 it is 0.7 s.
            Destroy(gameObject, 0.7f + 0.7f * (GlobalParam.attackRage - 2));
        }
        else
        {
            //武器をジャンプさせる
            rigitBody.velocity = new Vector2(3, 0);

            //一定の距離で武器を破壊
            Destroy(gameObject, 0.8f + 0.8f * (GlobalParam.attackRage-2));
        }
	}

	//当たった時の処理
	void OnTriggerEnter2D(Collider2D col)
	{
        if (!chageAttackFlg)
        {
            if (col.gameObject.tag == "Enemy")
            {
                //自身を破壊
                if (!col.gameObject.GetComponent<EnemyScript>().deadFlg)
                {
                    // An enemy already marked dead lets the weapon pass through.
                    Destroy(gameObject);
                }
            }
            else if (col.gameObject.tag == "EnemyShot")
            {
                //自身を破壊
                if (!col.gameObject.GetComponent<EnemyShot>().moveChangeFlg)
                {
                    ShotDestroy();
                }
                }
                else if (col.gameObject.tag != "Chest" && col.gameObject.tag != "Goal" && col.gameObject.tag != "MovePlatForm" && col.gameObject.tag != "Damage")
            {
                ShotDestroy();
            }
        }
	}
    void ShotDestroy()
    {
        // Spawns the pooled object at the impact point; enemy hits skip this.
        setting.Pool.InstangeObj5(transform.position,transform.rotation);
        Destroy(gameObject);
    }
}
