/*
 * A dropped soul. DoStart credits soulNum at once. After 0.5 s, Update drives the body toward the
 * player at 5 units per second and destroys it once it is within 0.1.
 */
using UnityEngine;

//エネミーが落とす魂
public class SoulScript : MonoBehaviour {

	public SettingManerger setting;
	public int soulNum;
	private bool flyFlg;

	public void DoStart()
	{
		setting = GameObject.FindGameObjectWithTag("Setting").GetComponent<SettingManerger>();
		//落とした時にソウルを加える（ゲージはBattleViweが追いかけて動かす）
		setting.battleViwe.GetSoul(soulNum);
		flyFlg = false;
		Invoke("StartFly", 0.5f);
	}

	void StartFly()
	{
		flyFlg = true;
	}

	//プレイヤーまで飛んでいって消える
	void Update()
	{
		if (flyFlg)
		{
			Vector3 toPlayer = setting.playerObj.position - transform.position;
			if (toPlayer.magnitude < 0.1f)
			{
				flyFlg = false;
				Destroy(gameObject);
			}
			else
			{
				GetComponent<Rigidbody2D>().velocity = toPlayer.normalized * 5f;
			}
		}
	}
}
