using UnityEngine;

//このステージに出るエネミーを決める
public class EnemyDataBuilder : MonoBehaviour {

	public SettingManerger setting;

	public void InstanceEnemyData()
	{
	}
}
