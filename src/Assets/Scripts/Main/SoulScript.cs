using UnityEngine;

//エネミーが落とす魂
public class SoulScript : MonoBehaviour {

	public SettingManerger setting;
	public int soulNum;

	public void DoStart()
	{
	}
}
