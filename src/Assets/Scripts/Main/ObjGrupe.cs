using UnityEngine;

//床のひとかたまり
public class ObjGrupe : MonoBehaviour {

	public SettingManerger setting;
}
