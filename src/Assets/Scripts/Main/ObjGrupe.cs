using UnityEngine;

//床のひとかたまり。乗っているエネミーにsettingとIDを渡す
public class ObjGrupe : MonoBehaviour {

	public SettingManerger setting;

	void Start()
	{
		foreach (EnemyScript enemy in GetComponentsInChildren<EnemyScript>())
		{
			enemy.setting = setting;
			if (enemy.enemyID == -1)
			{
				enemy.enemyID = setting.enemyDataBuilder.GetEnemyID();
			}
		}
	}
}
