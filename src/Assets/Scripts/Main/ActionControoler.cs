using UnityEngine;

//チャージ攻撃のボタン
public class ActionControoler : MonoBehaviour {

	public SettingManerger setting;
	public bool doParyFlg;
	public float chageTime;
	public float retyageTime;

	public void ChageButtonStart()
	{
	}

	public void CanselChage()
	{
	}
}
