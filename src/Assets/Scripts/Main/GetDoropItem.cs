/*
 * Picks a random drop ID for a mission from a weighted table built from ItemData.ItemDropPar. The
 * table is cached in static fields and rebuilt only when the mission ID changes. Weights rise from
 * a start mission up to a cap, fall after a later mission, and restart every itemLoopCount
 * missions.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetDoropItem : MonoBehaviour
{
	static int maxCount = 15;
	static int SPmaxCount = 15;
	public static List<DropItemDataList> dropItemDataList0 = new List<DropItemDataList>();
	public static int lastBuildListMissionID = -1;

	public static void BuildList(int missionID)
	{
		dropItemDataList0.Clear();
		for (int j = 0; j < ItemData.ItemDropPar.GetLength(0); j++)
		{
			int missionCount = missionID;
			if (missionCount >= ItemData.ItemDropPar[j, 1])
			{
				int missionPar = ItemData.ItemDropPar[j, 2];
				// Growth uses the remainder modulo itemLoopCount, so the weight cycles. For
				// example, if itemLoopCount were 30, with start 10, base 5 and step 2, mission 15
				// gets 5 + 2×5 = 15. The cap is applied before the decline is subtracted.
				int AddPar = ItemData.ItemDropPar[j, 3]*((missionCount - ItemData.ItemDropPar[j, 1])%GlobalParam.itemLoopCount);
				missionPar += AddPar;
				if (missionPar > ItemData.ItemDropPar[j, 4])
				{
					missionPar = ItemData.ItemDropPar[j, 4];
				}
				int decPar = 0;
				if (missionCount > ItemData.ItemDropPar[j, 5])
				{
					decPar = ItemData.ItemDropPar[j, 6]*((missionCount - ItemData.ItemDropPar[j, 5])%GlobalParam.itemLoopCount);
					missionPar -= decPar;
				}
				if (missionPar > 0)
				{
					// Number of full loops since the start mission.
					int RarityOrder = (missionCount - ItemData.ItemDropPar[j, 1])/GlobalParam.itemLoopCount;
					dropItemDataList0.Add(new DropItemDataList(ItemData.ItemDropPar[j, 0], missionPar, RarityOrder));
				}
			}
		}
	}

	public static int DropItemCheck(int missionID, int torejyarBoxRearty)
	{
		if (lastBuildListMissionID != missionID)
		{
			BuildList(missionID);
			lastBuildListMissionID = missionID;
		}
		int sumPar = 0;
		int itemID = -1;
		int randPar = 0;

		List<DropItemDataList> dropItemDataList = dropItemDataList0;
		int dropParSum = 0;
		for (int i = 0; i < dropItemDataList.Count; i++)
		{
			dropParSum += dropItemDataList[i].Par;
		}

		// Roulette pick over the range [0, sum). With weights 3, 5 and 2, a roll of 4 passes 3 and
		// stops at 8, choosing the second item. An empty table returns -1.
		randPar = Random.Range(0, dropParSum);
		for (int i = 0; i < dropItemDataList.Count; i++)
		{
			sumPar = sumPar + dropItemDataList[i].Par;
			if (sumPar > randPar)
			{
				itemID = dropItemDataList[i].ID;
				break;
			}
		}


		return itemID;
	}
}
