using UnityEngine;

//装備品の一覧窓
public class MaterialWindow : MonoBehaviour {

	public SettingManerger setting;
	public bool CheckitemFlg;

	public void OpenWindow(int equipPos, int type)
	{
		gameObject.SetActive(true);
	}

	public void CloseMaterialWindow(bool seFlg)
	{
		gameObject.SetActive(false);
	}
}
