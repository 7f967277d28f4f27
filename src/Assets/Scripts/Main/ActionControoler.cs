/*
 * A charge-attack button timed by two counters: a 0.5 s charge, then a 5 s recast. Update runs the
 * recast down only after the charge has ended.
 */
using UnityEngine;

//チャージ攻撃のボタン
public class ActionControoler : MonoBehaviour {

	public SettingManerger setting;
	public bool doParyFlg;
	public float chageTime;
	public float retyageTime;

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
		// Starts only when both timers have run out, in the GAME step, with the player alive.
		if (chageTime <= 0 && retyageTime <= 0 && GlobalParam.nowStep == GlobalParam.STEP.GAME && !setting.playerScript.deadFlg)
		{
			doParyFlg = false;
			setting.playerScript.chageAttackFlg = true;
			//チャージ攻撃中（無敵）の時間
			chageTime = 0.5f;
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
		//リキャストの時間
		retyageTime = 5f;
		if (doParyFlg)
		{
			// A parry during the charge clears the recast at once.
			retyageTime = 0;
		}
		doParyFlg = false;
	}
}
