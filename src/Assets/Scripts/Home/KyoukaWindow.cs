using UnityEngine;
using UnityEngine.UI;

//鍛冶屋（強化）の窓
public class KyoukaWindow : MonoBehaviour {

	public SettingManerger setting;
	public TweenScale[] kyoukaItemObj;
	public Text[] kyoukaItemNum;

	public void OpenWindow(int tab)
	{
		gameObject.SetActive(true);
	}

	public void DoItemUpGread(int dataIndex, int kyoukaItemID, bool skillFlg)
	{
	}
}
