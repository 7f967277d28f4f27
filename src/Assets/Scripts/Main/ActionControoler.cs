using UnityEngine;

//チャージ攻撃のボタン
public class ActionControoler : MonoBehaviour {

	public SettingManerger setting;
	public bool doParyFlg;
	public float chageTime;
	public float retyageTime;
	public float chageMaxTime = 0.5f;	//チャージ攻撃中（無敵）の時間
	public float retyageMaxTime = 5f;	//リキャストの時間

	void Update()
	{
		if (chageTime > 0)
		{
			chageTime -= Time.deltaTime;
			if (chageTime <= 0)
			{
				EndChage();
			}
		}
		else if (retyageTime > 0)
		{
			retyageTime -= Time.deltaTime;
		}
	}

	public void ChageButtonStart()
	{
		if (chageTime <= 0 && retyageTime <= 0 && GlobalParam.nowStep == GlobalParam.STEP.GAME && !setting.playerScript.deadFlg)
		{
			doParyFlg = false;
			setting.playerScript.chageAttackFlg = true;
			chageTime = chageMaxTime;
		}
	}

	public void CanselChage()
	{
		if (chageTime > 0)
		{
			EndChage();
		}
	}

	//チャージ攻撃を終えてリキャストを始める。パリィが成功していたら即座にリキャスト
	void EndChage()
	{
		chageTime = 0;
		retyageTime = doParyFlg ? 0 : retyageMaxTime;
		doParyFlg = false;
	}
}
