using UnityEngine;

//町の宝箱。着地したらスキルかアイテムをくれる
public class DestroyObj : MonoBehaviour {

	public SettingManerger setting;
}
