/*
 * Pairs a floor ID with a random key; sorting with CompareReartyAsc puts the smallest key first.
 */
using UnityEngine;

public class FloorDataList {

	public int floorID;
	public int rearty;
	//床のIDと並び替え用の乱数
	public FloorDataList(int floorID, int rearty){
		this.floorID=floorID;
		this.rearty=rearty;
	}
	public static int CompareReartyAsc(FloorDataList a, FloorDataList b){
		return a.rearty.CompareTo(b.rearty);
	}
}
