/*
 * Destroys itself on the first frame the player's skillDoFlg is false.
 */
using UnityEngine;

//スキルの当たり判定
public class SkillObj : MonoBehaviour {

	public SettingManerger setting;
	public int[,] skillData;
	public int skillIndex;

	//スキルが終わったら消える
	void Update()
	{
		if (!setting.playerScript.skillDoFlg)
		{
			Destroy(gameObject);
		}
	}
}
