using UnityEngine;

//エネミーが落とす装備品
public class DropMaterial : MonoBehaviour {

	public SettingManerger setting;

	public void InstanceDropITem(int type)
	{
	}
}
