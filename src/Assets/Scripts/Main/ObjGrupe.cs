/*
 * On Start, hands its setting to each enemy beneath it; an enemy whose ID is -1 gets one from
 * EnemyDataBuilder, and the rest keep theirs.
 */
using UnityEngine;

//床のひとかたまり。乗っているエネミーにsettingとIDを渡す
public class ObjGrupe : MonoBehaviour {

	public SettingManerger setting;

	void Start()
	{
		EnemyScript[] enemys = GetComponentsInChildren<EnemyScript>();
		for (int i = 0; i < enemys.Length; i++)
		{
			enemys[i].setting = setting;
			if (enemys[i].enemyID == -1)
			{
				enemys[i].enemyID = setting.enemyDataBuilder.GetEnemyID();
			}
		}
	}
}
