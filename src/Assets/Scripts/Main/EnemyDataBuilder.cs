/*
 * Builds the list of enemy ids a stage can spawn, and GetEnemyID picks one of them uniformly. In
 * an arena the list holds only the ranker for battleRank. Otherwise it holds ids 0 up to 4 +
 * 2·AreaID, capped at 12.
 */
using UnityEngine;
using System.Collections.Generic;

//このステージに出るエネミーを決める
public class EnemyDataBuilder : MonoBehaviour {

	public SettingManerger setting;
	public List<int> enemyIDList = new List<int>();

	public void InstanceEnemyData()
	{
		enemyIDList.Clear();
		if (GlobalParam.battleZoneFlg)
		{
			//闘技場ではランカーだけ
			enemyIDList.Add(EnemyData.RankerDatas[GlobalParam.battleRank, 0]);
		}
		else
		{
			//フロアが上がるほど出てくるエネミーの種類が増える
			int enemyKindCount = System.Math.Min(12, 4 + GlobalParam.AreaID * 2);
			for (int i = 0; i < enemyKindCount; i++)
			{
				enemyIDList.Add(i);
			}
		}
	}

	public int GetEnemyID()
	{
		return enemyIDList[Random.Range(0, enemyIDList.Count)];
	}
}
