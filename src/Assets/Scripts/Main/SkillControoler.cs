using UnityEngine;

//スキルボタン
public class SkillControoler : MonoBehaviour {

	public SettingManerger setting;

	public void SkillRetarge()
	{
	}

	public void SkillChageTimeReflesh()
	{
	}
}
