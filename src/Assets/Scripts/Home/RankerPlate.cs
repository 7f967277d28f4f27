/*
 * Shows the next ranker to challenge; its button asks yes/no type 8 with that rank.
 */
using UnityEngine;
using UnityEngine.UI;

//ランカー窓の一枠：今挑めるランカー（下位から一人ずつ）
public class RankerPlate : MonoBehaviour {

	public SettingManerger setting;
	public Text text;
	int rank;

	public void ShowPlate()
	{
		// NowRank 3 gives index 2; a missing key reads 0, which gives -1 and hides the plate.
		rank = PlayerPrefs.GetInt("NowRank") - 1;
		//全員倒したら挑める相手はいない
		if (rank < 0)
		{
			gameObject.SetActive(false);
		}
		else
		{
			text.text = EnemyData.RankerName[rank];
		}
	}

	public void Button()
	{
		setting.homeControoler.rankerWindow.SetActive(false);
		setting.homeControoler.OpenYesNoWindow(8, rank, 0);
	}
}
